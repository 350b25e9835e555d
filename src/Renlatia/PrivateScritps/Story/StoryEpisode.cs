/*
 * Base for story panels: InitStory keeps the controller and activates the panel, and a PressNext
 * result of true tells StoryController the episode is done.
 */
using UnityEngine;
using UnityEngine.UI;
using IxradexFramework;

public class StoryEpisode : MonoBehaviour
{
    protected StoryController Controller;

    public virtual void InitStory(StoryController controller, int storyNum)
    {
        Controller = controller;
        gameObject.SetActive(true);
    }

    public virtual bool PressNext()
    {
        return true;
    }
}
