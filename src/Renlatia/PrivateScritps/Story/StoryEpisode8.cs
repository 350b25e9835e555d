/*
 * Final story episode with two pages: InitStory fills the texts for both pages. The first Next
 * fires the Animator's Step2 trigger and keeps the screen, while the second Next reports the
 * episode finished.
 */
using UnityEngine;
using UnityEngine.UI;
using IxradexFramework;

public class StoryEpisode8 : StoryEpisode
{
    public Text Story1Text1;

    public Text Story2Text1;
    public Text Story2Text2;

    public Animator Anim;

    /// <summary>
    /// Starts at 1 and becomes 2 after the first Next. PressNext only checks for 1, so every later
    /// press returns true.
    /// </summary>
    private int _step = 1;

    public override void InitStory(StoryController controller, int storyNum)
    {
        if (RenlatiaLife.Language == GameLanguages.Russian)
        {
            Story1Text1.text = "Рич наконец-то получил свою прибыль с фермы. Бизнес снова приносит доход.";

            Story2Text1.text = "Но, кто же сейчас у власти?! Никого!\n\nУ Рича появилась идея.. ;)";
            Story2Text2.text = "КОНЕЦ..";
        }
        else
        {
            Story1Text1.text = "Finally, Rich got his profit from the farm; his business is profitable again.";

            Story2Text1.text = "But who’s in power now? Nobody!\n\nSuddenly, Rich came up with an idea..";
            Story2Text2.text = "THE END..";
        }

        base.InitStory(controller, storyNum);
    }

    public override bool PressNext()
    {
        if (_step == 1)
        {
            Anim.SetTrigger("Step2");
            _step++;
            return false;
        }

        return true;
    }
}
