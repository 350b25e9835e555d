/*
 * Runs the story screen shown between levels: Start activates the episode panel for
 * UserState.StoryNum, and each Next press asks that episode whether it is finished. An unfinished
 * episode makes the Next button inactive for one second. A finished one, or Back, saves the game
 * and loads the next level, or the menu once the game is completed.
 */
using UnityEngine;
using UnityEngine.UI;
using IxradexFramework;
using IxradexFramework.Helpers;

public class StoryController : MonoBehaviour
{
    public LoadingImgUI LoadingImg;

    public ImageButtonUI NextBtn;

    public StoryEpisode1 PanelStory1;
    public StoryEpisode2 PanelStory2;
    public StoryEpisode3 PanelStory3;
    public StoryEpisode4 PanelStory4;
    public StoryEpisode5 PanelStory5;
    public StoryEpisode6 PanelStory6;
    public StoryEpisode7 PanelStory7;
    public StoryEpisode8 PanelStory8;

    /// <summary>
    /// The episode panel picked by InitStory; PressNext treats null as finished.
    /// </summary>
    private StoryEpisode _currentStory;

    private bool _nextButtonAnim;
    private float _nextButtonAnimTime = 0;
    /// <summary>
    /// Seconds the Next button stays inactive after an episode asks to stay.
    /// </summary>
    private float _nextButtonAnimTimeTotal = 1;

    void Awake()
    {
        RenlatiaLife.Init();
        RenlatiaLife.ScreenInit(BackPressed);

        LoadingImg.JustShow();
    }

    // Use this for initialization
    void Start()
    {
        InitStory(RenlatiaLife.UserState.StoryNum);
        NextBtn.UpdateLanguage();

        OnScreenSizeChange();

        RenlatiaLife.OnScreenLoaded();

        LoadingImg.AnimHide();
    }

    private void OnScreenSizeChange()
    {
        DisplayHelper.UpdateScreenSacle();
    }

    void OnDestroy()
    {

    }

    private void BackPressed()
    {
        GoToLevel();
    }

    public void PressNext()
    {
        if (_currentStory == null)
        {
            GoToLevel();
            return;
        }

        // False means the episode advanced an internal step, as StoryEpisode8 does once. The
        // screen then stays and the Next button cools down.
        if (!_currentStory.PressNext())
        {
            PausePressReaction();
            return;
        }

        GoToLevel();
    }

    public void GoToLevel()
    {
        LoadingImg.AnimShow();

        // Saving happens before the completed check, so progress is stored whichever scene
        // follows.
        RenlatiaLife.SaveGame();
        if (RenlatiaLife.UserState.IsGameCompleted())
        {
            RenlatiaLife.GoToMenu();
            return;
        }

        RenlatiaLife.GoToLevel();
    }

    private void PausePressReaction()
    {
        NextBtn.ButtonDeactive();

        _nextButtonAnim = true;
        _nextButtonAnimTime = 0;
    }

    private void PressActivation()
    {
        NextBtn.ButtonActive();

        _nextButtonAnim = false;
    }

    /// <summary>
    /// Story numbers 1 to 7 map to their own panels, and anything from 8 up shares PanelStory8.
    /// Only the chosen panel is activated, by its own InitStory.
    /// </summary>
    private void InitStory(int storyNum)
    {
        if (storyNum == 1)
        {
            _currentStory = PanelStory1;
        }
        else if (storyNum == 2)
        {
            _currentStory = PanelStory2;
        }
        else if (storyNum == 3)
        {
            _currentStory = PanelStory3;
        }
        else if (storyNum == 4)
        {
            _currentStory = PanelStory4;
        }
        else if (storyNum == 5)
        {
            _currentStory = PanelStory5;
        }
        else if (storyNum == 6)
        {
            _currentStory = PanelStory6;
        }
        else if (storyNum == 7)
        {
            _currentStory = PanelStory7;
        }
        else if (storyNum >= 8)
        {
            _currentStory = PanelStory8;
        }
        
        _currentStory.InitStory(this, storyNum);
    }

    // Update is called once per frame
    void Update()
    {
        RenlatiaLife.Update();

        if (_nextButtonAnim)
        {
            // Counts up from the 0 set in PausePressReaction; at 60 fps, for example, about 60
            // frames pass before PressActivation restores the button.
            _nextButtonAnimTime += Time.deltaTime;
            if (_nextButtonAnimTime >= _nextButtonAnimTimeTotal)
            {
                PressActivation();
            }
        }
    }
}
