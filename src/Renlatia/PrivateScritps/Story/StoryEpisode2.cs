/*
 * Second story episode: it fills its two texts in Russian, or in English for any other language,
 * then lets the base class store the controller and show the panel. PressNext is inherited, so one
 * press finishes it.
 */
using UnityEngine;
using UnityEngine.UI;
using IxradexFramework;

public class StoryEpisode2 : StoryEpisode
{
    public Text Story1Text1;
    public Text Story1Text2;

    public override void InitStory(StoryController controller, int storyNum)
    {
        if (RenlatiaLife.Language == GameLanguages.Russian)
        {
            Story1Text1.text = "Иван нарушил закон, проникнув на ферму. Правитель Харбос сажает его под арест.";
            Story1Text2.text = "Теперь, Ричу необходимо как-то освободить Ивана.";
        }
        else
        {
            Story1Text1.text = "Jack broke the law by entering the farm. Harbos, the ruler, arrested him.";
            Story1Text2.text = "Rich needs to make Jack free again.";
        }

        base.InitStory(controller, storyNum);
    }
}
