/*
 * Seventh story episode: it sets its two closing texts in Russian or English and activates through
 * the base class. Since PressNext is inherited, one Next press moves on.
 */
using UnityEngine;
using UnityEngine.UI;
using IxradexFramework;

public class StoryEpisode7 : StoryEpisode
{
    public Text Story1Text1;
    public Text Story1Text2;

    public override void InitStory(StoryController controller, int storyNum)
    {
        if (RenlatiaLife.Language == GameLanguages.Russian)
        {
            Story1Text1.text = "Совместными усилиями удалось схватить Харбоса и посадить его. Отряд Силы расформирован.";
            Story1Text2.text = "Кажется, все готово для получения прибыли с фермы.";
        }
        else
        {
            Story1Text1.text = "With common efforts, Harbos was imprisoned and the Force Squad disbanded.";
            Story1Text2.text = "It seems everything is ready to get the profit again!";
        }

        base.InitStory(controller, storyNum);
    }
}
