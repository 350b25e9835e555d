/*
 * Story episode with no text of its own: it only activates through the base InitStory, so its
 * panel shows what was set up in the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using IxradexFramework;

public class StoryEpisode6 : StoryEpisode
{
    public StoryEpisode6()
    {

    }

    public override void InitStory(StoryController controller, int storyNum)
    {
        base.InitStory(controller, storyNum);
    }
}
