/*
 * First story episode: it writes the two-part intro text in Russian or English, activates the
 * panel through the base InitStory, and always reports itself finished on Next.
 */
using UnityEngine;
using UnityEngine.UI;
using IxradexFramework;

public class StoryEpisode1 : StoryEpisode
{
    public Text Story1Text1;
    public Text Story1Text2;

    public override void InitStory(StoryController controller, int storyNum)
    {
        // Russian is the checked case here, so every non-Russian language gets English, the
        // reverse of the menu panels.
        if (RenlatiaLife.Language == GameLanguages.Russian)
        {
            Story1Text1.text = "Рич - безработный. Получил в наследство ферму. На прибыль с фермы ведет безответственную жизнь.";
            Story1Text2.text = "Но однажды, курьер приехал без денег, и сообщил, что на ферме проблемы.\nРич отправляется на ферму..";
        }
        else
        {
            Story1Text1.text = "Richard is unemployed. He’s a happy owner of a farm that generates profit. Rich lives an irresponsible life, and he doesn’t care!";
            Story1Text2.text = "However, that was only until the courier brings him the bad news. The farm is in trouble!\nRich goes to the farm..";
        }

        base.InitStory(controller, storyNum);
    }

    public override bool PressNext()
    {
        return true;
    }
}
