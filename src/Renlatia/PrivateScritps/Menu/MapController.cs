/*
 * Drives the level-map screen: it sets up localized texts and the friend, lives and rate panels,
 * routes the Back key and button clicks to those panels, and leaves for the menu or the current
 * level. Awake initializes RenlatiaLife and shows the loading image. Start finds the purchaser,
 * registers purchase callbacks, fills the panels and then hides the loading image, and OnDestroy
 * clears the callbacks again. Opening any panel hides the Play button, and closing one shows it
 * again unless the game is completed. Every frame it forwards Update to RenlatiaLife.
 */
using UnityEngine;
using UnityEngine.UI;
using IxradexFramework;
using IxradexFramework.Helpers;

public class MapController : MonoBehaviour
{
    public LoadingImgUI LoadingImg;
    public ImageButtonUI PlayBtn;
    public ImageButtonUI TutorialBtn;

    public Text FriendTitleBackTxt;
    public Text FriendTitleTxt;
    public Text PurchLog;

    public GameObject Friend1Btn;
    public GameObject Friend2Btn;
    public GameObject Friend3Btn;
    public GameObject Friend4Btn;
    public GameObject Friend5Btn;
    public PanelFriendUI PanelFriend;

    public LevelPointsPanelUI PointsPlace;

    public PanelLivesUI PanelLives;
    public ActionLiveUI PanelActionLives;

    public PanelRateUI PanelRate;

    private AudioSource _audio;
    public AudioClip AudioClickSmall;
    /// <summary>
    /// Located in Start through the "ZePurch" tag when unset; Buy10LivesDo relies on it having been
    /// found.
    /// </summary>
    private ZePurchaser ZePurchaserLogic;

    /// <summary>
    /// Set once a level load starts so repeated Play taps do not request the level again. It is
    /// never cleared in this class, because the scene is being left.
    /// </summary>
    private bool _inRestartDo;
      
    void Awake()
    {
        RenlatiaLife.Init();
        // BackPressed is handed to RenlatiaLife here; no code in this class calls it directly.
        RenlatiaLife.ScreenInit(BackPressed);

        LoadingImg.JustShow();
    }

    // Use this for initialization
    void Start()
    {
        _audio = GetComponent<AudioSource>();

        if (ZePurchaserLogic == null)
        {
            // An object tagged "ZePurch" must exist in the scene: FindGameObjectWithTag returns
            // null otherwise, and the GetComponent call on the next line then fails.
            GameObject ZePurchaserObj = GameObject.FindGameObjectWithTag("ZePurch");
            ZePurchaserLogic = ZePurchaserObj.GetComponent<ZePurchaser>();    
        }

        // Success goes to PastBuy10Lives and failure, with a message, to PastBuy10LivesFail; the
        // third slot is left null. OnDestroy unregisters all three by passing nulls.
        RenlatiaLife.InitPurchaseCallbacks(PastBuy10Lives, PastBuy10LivesFail, null);

        // Russian is the default, and only English switches the title, so any other language shows
        // the Russian text.
        string friendTitle = "Друзья";
        if (RenlatiaLife.Language == GameLanguages.English)
        {
            friendTitle = "Friends";
        }

        FriendTitleBackTxt.text = friendTitle;
        FriendTitleTxt.text = friendTitle;

        PlayBtn.UpdateLanguage();
        // A completed game hides Play here, and EnableMapControls keeps it hidden whenever a panel
        // later closes.
        if (RenlatiaLife.UserState.IsGameCompleted())
        {
            PlayBtn.gameObject.SetActive(false);
        }

        TutorialBtn.UpdateLanguage();

        PanelRate.Init();

        PointsPlace.Init();
        PanelLives.Init();

        // Runs after PanelRate.Init, so the rate panel already has its texts if it is shown
        // straight away.
        InitRatePanel();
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
        RenlatiaLife.InitPurchaseCallbacks(null, null, null);
    }

    /// <summary>
    /// Back closes one open panel per press, checked in the order friend, lives, rate. With none
    /// open it returns to the main menu.
    /// </summary>
    private void BackPressed()
    {
        if (PanelFriend.IsShowed)
        {
            HideFriendPanel();
            return;
        }
        if (PanelLives.IsShowed)
        {
            HideLivesPanel();
            return;
        }
        if (PanelRate.IsShowed)
        {
            HideRatePanel();
            return;
        }

        GoToMain();
    }

    public void PlayLevel()
    {
        GoToCurrentLevel();
    }

    public void GoToMain()
    {
        LoadingImg.AnimShow();
        RenlatiaLife.GoToMenu();
    }

    public void GoToCurrentLevel()
    {
        if (_inRestartDo)
        {
            return;
        }

        _inRestartDo = true;

        LoadingImg.AnimShow();
        RenlatiaLife.GoToLevel();
    }

    public void SoundClickSmall()
    {
        _audio.PlayOneShot(AudioClickSmall);
    }

    /// <summary>
    /// Hides any old error and the buy button before starting the purchase, so the button cannot be
    /// pressed twice. PastBuy10LivesFail shows the error and re-enables the button, and
    /// PastBuy10Lives closes the panel.
    /// </summary>
    public void Buy10LivesDo()
    {
        PurchLog.gameObject.SetActive(false);
        PanelLives.DisableBuy10Btn();

        ZePurchaserLogic.BuyConsumableLives10();
    }

    private void PastBuy10Lives()
    {
        PanelActionLives.RefreshLives();
        HideLivesPanel();
    }

    private void PastBuy10LivesFail(string errMsg)
    {
        PurchLog.gameObject.SetActive(true);
        PurchLog.text = errMsg;

        PanelLives.EnableBuy10Btn();
    }

    /// <summary>
    /// Only Play is toggled, and it stays hidden once the game is completed, matching Start.
    /// </summary>
    private void EnableMapControls()
    {
        if (!RenlatiaLife.UserState.IsGameCompleted())
        {
            PlayBtn.gameObject.SetActive(true);
        }
    }

    private void DisableMapControls()
    {
        PlayBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// friendNum selects the portrait and texts in PanelFriend.InitFriend, which runs before Show
    /// so the panel appears already filled.
    /// </summary>
    public void ShowFriend(int friendNum)
    {
        DisableMapControls();

        PanelFriend.InitFriend(friendNum);
        SoundClickSmall();
        PanelFriend.Show();
    }

    public void HideFriendPanel()
    {
        EnableMapControls();

        SoundClickSmall();
        PanelFriend.Hide();
    }

    /// <summary>
    /// PreShowInit clears the three checkboxes and the reset button and re-enables buying each time
    /// the panel opens.
    /// </summary>
    public void ShowLivesPanel()
    {
        DisableMapControls();

        PanelLives.PreShowInit();

        SoundClickSmall();
        PanelLives.Show();
    }

    public void HideLivesPanel()
    {
        PurchLog.gameObject.SetActive(false);
        EnableMapControls();

        SoundClickSmall();
        PanelLives.Hide();
    }

    /// <summary>
    /// The prompt opens only when three conditions hold: the game is not rated yet,
    /// RateLastLevelNumOnMap returns true, and WorldNum is at least 2, so world 1 never prompts.
    /// RateShowed is called before the panel is shown.
    /// </summary>
    private void InitRatePanel()
    {
        bool isRate = RenlatiaLife.GetIsRate();
        if (isRate)
        {
            return;
        }

        bool isRateNow = RenlatiaLife.RateLastLevelNumOnMap();
        if (!isRateNow)
        {
            return;
        }

        if (RenlatiaLife.UserState.WorldNum >= 2)
        {
            RenlatiaLife.RateShowed();
            ShowRatePanel();
        }
    }

    public void ShowRatePanel()
    {
        DisableMapControls();

        SoundClickSmall();
        PanelRate.Show();
    }

    public void HideRatePanel()
    {
        EnableMapControls();

        SoundClickSmall();
        PanelRate.Hide();
    }

    /// <summary>
    /// Records the rating first, then hides the panel, which restores Play, and finally opens the
    /// store's app page through Application.OpenURL.
    /// </summary>
    public void HideRatePanelAndRated()
    {
        RenlatiaLife.SetGameAsRate();
        HideRatePanel();

        Application.OpenURL("market://details?id=com.ixradex.renlatia");
    }

    // Update is called once per frame
    void Update()
    {
        RenlatiaLife.Update();
    }
}
