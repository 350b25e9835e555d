/*
 * Fourth story episode: it writes two localized texts, Russian when that is the language and
 * English otherwise, then activates through the base class. Next finishes it on the first press.
 */
using UnityEngine;
using UnityEngine.UI;
using IxradexFramework;

public class StoryEpisode4 : StoryEpisode
{
    public Text Story1Text1;
    public Text Story1Text2;

    public override void InitStory(StoryController controller, int storyNum)
    {
        if (RenlatiaLife.Language == GameLanguages.Russian)
        {
            Story1Text1.text = "В очередной раз Харбос узнает о делах Рича. Кто-то его предал, и Рича изгнали из города.";
            Story1Text2.text = "Ричу необходимо как-то выбраться, и найти слабое место у фогнеров.";
        }
        else
        {
            Story1Text1.text = "Once again, Harbos learns about the affairs of Rich. Someone betrayed him, and Rich was banished from the city.";
            Story1Text2.text = "Rich needs to get somehow out and find a weak spot in the Fogners’ defense.";
        }

        base.InitStory(controller, storyNum);
    }
}
