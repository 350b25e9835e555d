/*
 * Third story episode: like the others, it sets two localized texts and defers to the base
 * InitStory for activation. It inherits PressNext, so a single Next press ends it.
 */
using UnityEngine;
using UnityEngine.UI;
using IxradexFramework;

public class StoryEpisode3 : StoryEpisode
{
    public Text Story1Text1;
    public Text Story1Text2;

    public override void InitStory(StoryController controller, int storyNum)
    {
        if (RenlatiaLife.Language == GameLanguages.Russian)
        {
            Story1Text1.text = "Харбос узнал о побеге Ивана. Теперь все выплаты банком запрещены, и любой бизнес под угрозой. Также, Харбос отправил патрули по городу из Отряда Силы.";
            Story1Text2.text = "Все рабочие недоумевают. Необходимо что-то делать с этими фогнерами, захватившими власть.";
        }
        else
        {
            Story1Text1.text = "Harbos managed to know about Jack’s escape, and from now all bank payments are prohibited, and every business in under threat. Also, Harbos organized the Force Squad patrols through the city.";
            Story1Text2.text = "All the workers are puzzled. It’s necessary to do something with Fogners who seized power.";
        }

        // Called last, after the text setup, the same order every episode uses.
        base.InitStory(controller, storyNum);
    }
}
