/*
 * Intro panel showing the world's title and description. It removes itself after about 1.6 seconds
 * and starts the level. Update counts _timeToDie down from the first frame the component updates.
 * Once the count reaches zero, DestroyPanel hides the panel, calls LevelGo on the controller and
 * destroys the game object.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelIntroUI : MonoBehaviour
{
    public SubstrateUI Substrate;
    public Text TitleTxt;
    public Text TitleBackTxt;
    public Text DescTxt;
    public Text DescBackTxt;

    LevelContoller _controller;

    float _timeToDie = 1.6f;
    /// <summary>
    /// Ensures DestroyPanel runs its steps at most once.
    /// </summary>
    bool _onDestroy = false;

    public bool IsShowed { get; set; }

    void Start()
    {
    }

    /// <summary>
    /// Init must run before the timer runs out, because DestroyPanel calls LevelGo on the stored
    /// controller.
    /// </summary>
    public void Init(LevelContoller controller)
    {
        _controller = controller;
    }

    public void InitLevelData(TaskController taskController)
    {
        var titles = taskController.GetWorldTitles();

        var title = titles.Title;
        var desc = titles.Desc;

        this.SetText(title, desc);
    }

    private void SetText(string title, string description)
    {
        TitleTxt.text = title;
        TitleBackTxt.text = title;
        DescTxt.text = description;
        DescBackTxt.text = description;
    }

    public void Show()
    {
        if (IsShowed) return;
        IsShowed = true;
        this.Substrate.Show();
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        if (!IsShowed) return;
        IsShowed = false;
        this.Substrate.Hide();
        gameObject.SetActive(false);
    }

    void DestroyPanel()
    {
        if (this._onDestroy) return;
        this._onDestroy = true;
        Hide();
        _controller.LevelGo();
        Destroy(this.gameObject);
    }

    void Update()
    {
        _timeToDie -= Time.deltaTime;
        if(_timeToDie <= 0)
        {
            DestroyPanel();
        }
    }
}
