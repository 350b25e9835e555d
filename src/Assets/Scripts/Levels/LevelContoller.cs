/*
 * Runs one level scene: Start spawns the heroes from the task controller's start data and wires up
 * the task, sign and hero-changer markers. It also initialises every UI panel. Each Update then
 * counts down the timer, moves the camera after the current hero, and turns keys and mouse or
 * touch swipes into hero moves. Two flags, _onPause and _gameIsEnd, gate Update, and the panel
 * Show/Hide methods flip them. A task runs through TaskSteppedIn, TaskActonDo, TaskActonEnd and
 * TaskActonEndAfter, which share _currentTask and _currentTaskDot, while _heroCanMove blocks
 * movement in between. Hero switches and position changes go into RenlatiaLife.UserState, which
 * Start reads back on the next load.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using IxradexFramework.Dialogs;
using IxradexFramework.Helpers;

public class LevelContoller: MonoBehaviour
{
    public const int C_SELF_NUMBER = -1;
    public const int C_NOT_SELF_NUMBER = -2;
    public LoadingImgUI LoadingImg;
    public TaskController TaskController;
    public GameObject TasksContainer;
    public GameObject HeroChangerContainer;
    public GameObject SignContainer;

    public DialogBubbleLogic Bubble1;
    public DialogBubbleLogic Bubble2;

    public LevelCameraLogic CameraLogic;
	public ExitLogic ExitLogic;

	public PanelPauseUI PanelPause;
	public PanelLoseUI PanelLose;
	public PanelWinUI PanelWin;
    public PanelTutorialUI PanelTutorial;
	public PanelActionUI PanelAction;
    public PanelIntroUI PanelIntro;
    public PanelControlTypeUI PanelControls;

    public DarkerUI Darker;

    /// <summary>
    /// Shared one-shot effects source, fetched in Start from this GameObject; every Sound* method
    /// plays through it, so none of them can be called before Start has run.
    /// </summary>
    AudioSource _audio;

	[Space(10)]

	public AudioClip AudioClick;
    public AudioClip AudioDialogDo;
    public AudioClip AudioActionFail;
    public AudioClip AudioActionSucc;
    public AudioClip AudioKeyCollected;
	public AudioClip AudioTimeCollected;
    public AudioClip AudioRollStartCollected;
    public AudioClip AudioBlow1;
    public AudioClip AudioHurryUp;
    public AudioClip AudioTimeTick;
	public AudioClip AudioGameLose;
	public AudioClip AudioGameWin;
	public AudioClip AudioButtonTap;
	public AudioClip AudioJumpYo;
	public AudioClip AudioHeroMove;
    public AudioClip AudioMoneySpend;
    public AudioClip AudioQuestCompleted;
    public AudioClip AudioBugBowed;

	[Space(10)]
	public AudioClip MusicSting;
	/// <summary>
	/// Music has its own source, so MusicPause and MusicUnPause affect only the music and never
	/// one-shot effects already playing on _audio.
	/// </summary>
	public AudioSource MusicStingSource;

	[Space(10)]
    public GameObject SpriteRounds;
    public GameObject TreeObjs;
    public GameObject BuildsObjs;

	private GameObject _hero1Pref;
	private GameObject _hero2Pref;
    /// <summary>
    /// Counts keys picked up in this scene; OnGoldKeyCollected activates the exit once it reaches
    /// 3.
    /// </summary>
    private int _goldKeyCollected;
    private GameObject _efWizardMagicPref;
    private GameObject _inventItemPref;
    private HeroMan _hero;
	private HeroMan _hero1;
	private HeroMan _hero2;

    /// <summary>
    /// Starts as Hero1 but is replaced in Start by HeroesSetCurrent, first from level start data
    /// and then possibly from saved hero changes.
    /// </summary>
    private UserStateData.HeroTypes _currentHeroPlay = UserStateData.HeroTypes.Hero1;
    /// <summary>
    /// Starts true so Update does nothing past RenlatiaLife.Update while the intro panel is up,
    /// until LevelGo or another pause-off call clears it.
    /// </summary>
    private bool _onPause = true;
	private bool _heroCanMove = true;
	private bool _gameIsEnd;
    /// <summary>
    /// Only shown until StartTimer replaces it; Update subtracts frame time from it only while
    /// _timeOnGoing is set.
    /// </summary>
    private float _totalTime = 999f;
    private bool _timeOnGoing;
    private bool _inited;

    private readonly TaskBigQuestController _bigQuestController = new TaskBigQuestController();

    /// <summary>
    /// _soundHeroModeOn keeps SoundHeroMovePlay from re-arming while already on; _soundHeroMoveTime
    /// is reset to the 0.2 s step each time it arms.
    /// </summary>
    private bool _soundHeroModeOn;
    private float _soundHeroMoveTime;
    private float _soundHeroMoveStepTime = 0.2f;
    /// <summary>
    /// Set by the first RestartLevel call and never cleared here, so only that first call in this
    /// scene instance takes effect.
    /// </summary>
    private bool _inRestartDo;
    /// <summary>
    /// Keeps ShowLosePanel to one run per attempt; LevelGo clears it.
    /// </summary>
    private bool _isShowedLosePanel;
    /// <summary>
    /// Makes OnHeroInExit run its win sequence once, even if the exit trigger fires again.
    /// </summary>
    private bool _isHeroOnExit;

    /// <summary>
    /// Alternates between Bubble1 and Bubble2 on each BubbleShow; BubbleHide hides only this one.
    /// </summary>
    private DialogBubbleLogic _currentBubble;

    /// <summary>
    /// The loading image is shown here, before Start does its heavy setup, and Start hides it with
    /// an animation as its last visible step; BackPressed is registered as the back-button
    /// callback.
    /// </summary>
    private void Awake()
    {
        RenlatiaLife.Init();
        RenlatiaLife.ScreenInit(BackPressed);
        LoadingImg.JustShow();
    }

    /// <summary>
    /// Order matters: prefabs load before GenerateHero, the heroes exist before HeroesSetCurrent
    /// dereferences _hero, and the panels are initialised before PanelAction is used. _inited is
    /// set last so OnApplicationPause ignores events during setup.
    /// </summary>
    private void Start()
    {
        _audio = GetComponent<AudioSource>();

        InitPrefabs();

        // Turns off physics contacts between these layer pairs; IgnoreLayerCollision changes the
        // global collision matrix, not anything owned by this object.
        Physics.IgnoreLayerCollision(8, 10);
        Physics.IgnoreLayerCollision(11, 8);
        Physics.IgnoreLayerCollision(11, 10);
        Physics.IgnoreLayerCollision(12, 10);
        Physics.IgnoreLayerCollision(12, 11);
        Physics.IgnoreLayerCollision(12, 8);
        Physics.IgnoreLayerCollision(13, 10);
        Physics.IgnoreLayerCollision(13, 12);
        Physics.IgnoreLayerCollision(14, 8);
        Physics.IgnoreLayerCollision(14, 9);
        Physics.IgnoreLayerCollision(14, 10);
        Physics.IgnoreLayerCollision(14, 11);
        Physics.IgnoreLayerCollision(14, 12);
        Physics.IgnoreLayerCollision(14, 13);
        Physics.IgnoreLayerCollision(15, 8);
        Physics.IgnoreLayerCollision(15, 10);
        Physics.IgnoreLayerCollision(15, 12);
        Physics.IgnoreLayerCollision(15, 13);
        Physics.IgnoreLayerCollision(16, 8);
        Physics.IgnoreLayerCollision(16, 10);
        Physics.IgnoreLayerCollision(16, 11);
        Physics.IgnoreLayerCollision(16, 12);
        Physics.IgnoreLayerCollision(16, 13);
        Physics.IgnoreLayerCollision(16, 14);
        Physics.IgnoreLayerCollision(16, 15);
        Physics.IgnoreLayerCollision(17, 8);
        Physics.IgnoreLayerCollision(17, 10);
        Physics.IgnoreLayerCollision(17, 11);
        Physics.IgnoreLayerCollision(17, 12);
        Physics.IgnoreLayerCollision(17, 13);
        Physics.IgnoreLayerCollision(17, 14);
        Physics.IgnoreLayerCollision(17, 15);
        Physics.IgnoreLayerCollision(17, 16);

        Physics.IgnoreLayerCollision(18, 8);
        Physics.IgnoreLayerCollision(18, 10);
        Physics.IgnoreLayerCollision(18, 11);
        Physics.IgnoreLayerCollision(18, 12);
        Physics.IgnoreLayerCollision(18, 13);
        Physics.IgnoreLayerCollision(18, 14);
        Physics.IgnoreLayerCollision(18, 15);
        Physics.IgnoreLayerCollision(18, 16);
        Physics.IgnoreLayerCollision(18, 17);

        // Precondition: the level data must flag a position for whichever hero is made current,
        // and for both heroes when saved changes exist, because later steps dereference _hero1,
        // _hero2 and _hero directly.
        var heroStartedChanges = TaskController.GetHeroStartedChanges();

        if (heroStartedChanges.Hero1Changes.HasChangePosition)
        {
            // The 2D start position maps onto the ground plane: Position (3, 5) becomes
            // localPosition (3, 0, 5) in GenerateHero.
            _hero1 = GenerateHero(UserStateData.HeroTypes.Hero1, heroStartedChanges.Hero1Changes.Position.x, heroStartedChanges.Hero1Changes.Position.y);
            _hero1.Init(this);
            _hero1.HeroNum = UserStateData.HeroTypes.Hero1;
            _hero1.SetMightMoveDir(heroStartedChanges.Hero1Changes.CanMoveUp, heroStartedChanges.Hero1Changes.CanMoveRight, heroStartedChanges.Hero1Changes.CanMoveDown, heroStartedChanges.Hero1Changes.CanMoveLeft );
            _hero1.FixPosition();

            // Heroes go on layer 9, which appears in only one ignore pair above (14 and 9), so
            // they keep colliding with every other layer listed there.
            _hero1.gameObject.layer = 9;
        }
        if (heroStartedChanges.Hero2Changes.HasChangePosition)
        {
            _hero2 = GenerateHero(UserStateData.HeroTypes.Hero2, heroStartedChanges.Hero2Changes.Position.x, heroStartedChanges.Hero2Changes.Position.y);
            _hero2.Init(this);
            _hero2.HeroNum = UserStateData.HeroTypes.Hero2;
            _hero2.SetMightMoveDir(heroStartedChanges.Hero2Changes.CanMoveUp, heroStartedChanges.Hero2Changes.CanMoveRight, heroStartedChanges.Hero2Changes.CanMoveDown, heroStartedChanges.Hero2Changes.CanMoveLeft);
            _hero2.FixPosition();

            _hero2.gameObject.layer = 9;
        }

        // First pick of the current hero, from level data; the saved-changes block below may
        // override it.
        HeroesSetCurrent(heroStartedChanges.CurrentHeroPlay);

		// The saved game is loaded after the heroes are built and before TasksInits reads task
		// models and the HeroHasChanges check below.
		RenlatiaLife.LoadGame();

        HeroChangerInits();

        TaskController.Init(this);
        TaskController.InitSmartObjects();
        TaskController.InitItemObjects(TaskController.WorldNum());

        TasksInits();

        SignInits();

        // Hero positions and the current hero saved earlier in this level override the level's
        // start data.
        if (RenlatiaLife.UserState.HeroHasChanges)
        {
            _hero1.HeroTaskChangePos(RenlatiaLife.UserState.HeroDatasChanges.Hero1Changes);
            _hero2.HeroTaskChangePos(RenlatiaLife.UserState.HeroDatasChanges.Hero2Changes);

            HeroesSetCurrent(RenlatiaLife.UserState.HeroDatasChanges.CurrentHeroPlay);
        }

        // The camera is placed with a false second argument, unlike the per-frame call in Update,
        // which passes true.
        CameraLogic.Init();
        CameraLogic.UpdateCameraPos(_hero, false);

		PanelWin.Init(this);
		PanelLose.Init(this);
		PanelPause.Init(this);
        PanelControls.Init(this);
		PanelAction.Init(this);
        PanelIntro.Init(this);
        PanelTutorial.Init(this);

		// The timer display shows the defaults (not running, 999) until StartTimer is called.
		PanelAction.SetGoingTime(_timeOnGoing);
        PanelAction.UpdateTime(_totalTime);

        MoneyUpdate();

		InitMusic();

        // The intro panel opens with _onPause still true, so gameplay and the countdown wait until
        // a pause-off call.
        PanelIntro.InitLevelData(TaskController);
        PanelIntro.Show();

        OnScreenSizeChange();

        RenlatiaLife.OnScreenLoaded();

        LoadingImg.AnimHide();

        _inited = true;
    }

	/// <summary>
	/// Resources.Load with "as GameObject" yields null when a path is missing or has the wrong
	/// type, and GenerateHero, GenerateItem or GenerateEffectWizard1 would then fail in
	/// Instantiate.
	/// </summary>
	private void InitPrefabs()
    {
        _hero1Pref = Resources.Load("Prefabs/HeroRichPref", typeof(GameObject)) as GameObject;
        _hero2Pref = Resources.Load("Prefabs/HeroJackPref", typeof(GameObject)) as GameObject;
        _inventItemPref = Resources.Load("Prefabs/InventItemPref", typeof(GameObject)) as GameObject;
        _efWizardMagicPref = Resources.Load("Prefabs/Effects/efWizardMagicPref", typeof(GameObject)) as GameObject;
    }

	/// <summary>
	/// Any heroType other than Hero1 gets the Hero2 prefab; the instance is created at the origin
	/// and then moved, and it has no parent, so its local position is its world position. Returns
	/// null if the prefab has no HeroMan component.
	/// </summary>
	public HeroMan GenerateHero(UserStateData.HeroTypes heroType, float x, float y)
	{
        var prefab = (heroType == UserStateData.HeroTypes.Hero1) ? _hero1Pref : _hero2Pref;
		GameObject g = Instantiate(prefab, Vector3.zero, Quaternion.identity);
        g.transform.localPosition = new Vector3(x, 0, y);
		g.transform.localScale = Vector3.one;

        return g.GetComponent<HeroMan>();
	}

    /// <summary>
    /// A zero pos means "at the current hero": the item is placed at _hero's position, but Init
    /// still receives the original zero vector.
    /// </summary>
    public void GenerateItem(Vector3 pos, Sprite picSprite)
    {
        GameObject g = Instantiate(_inventItemPref, Vector3.zero, Quaternion.identity);
        g.transform.localPosition = pos == Vector3.zero ? _hero.gameObject.transform.localPosition : pos;
        g.transform.localScale = Vector3.one;
        g.transform.localRotation = Quaternion.Euler(90, 0, -90);

        var logicHolder = g.GetComponent<InventoryItemLogic>();

        logicHolder.Init(pos, picSprite);
    }

    public void GenerateRemoveItem(Vector3 pos, Sprite picSprite)
    {
    }

    /// <summary>
    /// The effect is offset from pos in x and set to a fixed height: pos (10, 0, 4) gives (11.94,
    /// 2.268, 4). It is destroyed after 5 seconds.
    /// </summary>
    public void GenerateEffectWizard1(Vector3 pos)
    {
        GameObject g = Instantiate(_efWizardMagicPref, Vector3.zero, Quaternion.identity);
        g.transform.localPosition = new Vector3(pos.x + 1.94f, 2.268f, pos.z);
        g.transform.localScale = Vector3.one;
        Destroy(g.gameObject, 5f);
    }

    /// <summary>
    /// Unity calls this when the app loses or regains focus; pausing shows the pause panel, which
    /// sets _onPause, so the resume call that follows returns early instead of showing it again.
    /// </summary>
    public void OnApplicationPause(bool pausing)
    {
        if (!_inited) return;
        if (_onPause || _gameIsEnd) return;

        RenlatiaLife.GameLife.OnApplicationPause(pausing);
        ShowPausePanel();
    }

    private void OnScreenSizeChange()
    {
        IxradexFramework.Helpers.DisplayHelper.UpdateScreenSacle();
    }

	void OnDestroy()
    {
	}
		
    /// <summary>
    /// PlayOneShot lets overlapping clips play on the same source without cutting each other off.
    /// </summary>
    public void SoundDo(AudioClip clip)
    {
        _audio.PlayOneShot(clip);
    }

    public void SoundClick()
    {
        _audio.PlayOneShot(AudioClick);
    }

    public void SoundActionDialog()
    {
        _audio.PlayOneShot(AudioDialogDo);
    }

    public void SoundHeroDoActionTask()
    {
        _audio.PlayOneShot(AudioActionSucc);
    }

    public void SoundHeroDoActionBadTask()
    {
        _audio.PlayOneShot(AudioActionFail);
    }

    public void SoundQuestCompleted()
    {
        _audio.PlayOneShot(AudioQuestCompleted);
    }

    public void SoundBugBowed()
    {
        _audio.PlayOneShot(AudioBugBowed);
    }

    public void SoundDoorOpen1()
    {
    }

    public void SoundDoorClose1()
    {
    }

    public void SoundDoor2Open1()
    {
    }

    public void SoundDoor2Close1()
    {
    }

    public void SoundDoor3Open1()
    {
    }

    public void SoundHurryUp()
    {
        _audio.PlayOneShot(AudioHurryUp);
    }

    public void SoundMoneySpend()
    {
        _audio.PlayOneShot(AudioMoneySpend);
    }

    public void SoundTimeTick()
    {
        _audio.PlayOneShot(AudioTimeTick);
    }

    public void SoundGroundButtonClick1()
    {
        _audio.PlayOneShot(AudioButtonTap);
    }

    public void SoundButtonJumpClick()
    {
        _audio.PlayOneShot(AudioButtonTap);
    }

    public void SoundWin()
    {
        _audio.PlayOneShot(AudioGameWin);
    }

    public void SoundLose()
    {
        _audio.PlayOneShot(AudioGameLose);
    }

    public void SoundGoldKey()
    {
        _audio.PlayOneShot(AudioKeyCollected);
    }

    public void SoundPrizeTime()
    {
        _audio.PlayOneShot(AudioTimeCollected);
    }

    public void SoundExitActivated()
    {
    }

    public void SoundTrapHlop()
    {
    }

    public void SoundItemCollected()
    {
        _audio.PlayOneShot(AudioKeyCollected);
    }

    public void SoundHeroJump()
    {
        _audio.PlayOneShot(AudioJumpYo);
    }

    public void SoundRollStart()
    {
        _audio.PlayOneShot(AudioRollStartCollected);
    }

    private void SoundHeroMoveDo()
    {
        _audio.PlayOneShot(AudioHeroMove);
    }

    /// <summary>
    /// Arms the move sound once: repeat calls while it is on do nothing until SoundHeroMoveStop
    /// clears the flag.
    /// </summary>
    public void SoundHeroMovePlay()
    {
        if (_soundHeroModeOn) return;
        _soundHeroModeOn = true;
        _soundHeroMoveTime = _soundHeroMoveStepTime;
    }

    public void SoundHeroMoveStop()
    {
        _soundHeroModeOn = false;
    }

    private void InitMusic()
	{
	}

    /// <summary>
    /// Checks the music setting on each call; assigning the clip and calling Play starts the track
    /// from the beginning.
    /// </summary>
    private void MusicPlay()
    {
        if (!RenlatiaLife.MusicEnabled) return;

        MusicStingSource.clip = MusicSting;
        MusicStingSource.Play();
    }

    /// <summary>
    /// When music is disabled both pause and unpause do nothing, so the source stays in whatever
    /// state it was in.
    /// </summary>
    private void MusicPause()
    {
        if (!RenlatiaLife.MusicEnabled) return;
        MusicStingSource.Pause();
    }

    private void MusicUnPause()
    {
        if (!RenlatiaLife.MusicEnabled) return;
        MusicStingSource.UnPause();
    }

    /// <summary>
    /// The back button is handled in priority order: ignored while the intro is up; closes the
    /// tutorial; closes any action or controls sub-panel; opens pause during play; closes pause.
    /// Only after the game has ended does it reach the win, lose or fallback branch, and all three
    /// of those go to the map.
    /// </summary>
    private void BackPressed()
    {
        if (PanelIntro.IsShowed) return;
        if (PanelTutorial != null && PanelTutorial.IsShowed)
        {
            HideTutorialPanel();
            return;
        }

        if (PanelAction.TryCloseAnyPanel()) return;

        if (PanelControls.TryCloseAnyPanel()) return;

        if (!PanelPause.IsShowed && !_gameIsEnd)
        {
            ShowPausePanel();
            return;
        }

        if (PanelPause.IsShowed)
        {
            HidePausePanel();
            return;
        }

        if (PanelLose.IsShowed)
        {
            GoToMap();
            return;
        }


        if (PanelWin.IsShowed)
        {
            GoToMap();
            return;
        }

        GoToMap();
    }

    /// <summary>
    /// The loading overlay is shown before the menu load starts, so the transition is covered.
    /// </summary>
    public void GoToMap()
    {
        LoadingImg.AnimShow();
        RenlatiaLife.GoToMenu();
    }

    /// <summary>
    /// The guard stops repeated taps from starting the level load twice while the loading overlay
    /// animates in.
    /// </summary>
    public void RestartLevel(bool withLiveDie)
	{
        if (_inRestartDo) return;

        _inRestartDo = true;
        LoadingImg.AnimShow();

        RenlatiaLife.GoToLevel();
    }

	/// <summary>
	/// _onPause is set before the sub-panels close so Update stops at once, before the pause panel
	/// shows.
	/// </summary>
	public void ShowPausePanel()
	{
        _onPause = true;
		MusicPause();

        PanelAction.TryCloseAnyPanel();
        PanelControls.TryCloseAnyPanel();
        
		PanelPause.Show();
    }

    /// <summary>
    /// _onPause is one flag shared with the tutorial, controls and intro flows; whichever hide runs
    /// last decides whether Update resumes.
    /// </summary>
    public void HidePausePanel()
    {
        PanelPause.Hide();
        _onPause = false;
        MusicUnPause();
    }

    /// <summary>
    /// Unlike ShowPausePanel, this pauses gameplay but leaves the music playing.
    /// </summary>
    public void ShowControlTypePanel()
    {
        _onPause = true;
        PanelAction.TryCloseAnyPanel();
        PanelControls.Show();
    }

    public void HideControlTypePanel()
    {
        PanelControls.Hide();
        _onPause = false;
    }

    /// <summary>
    /// The lose reason picks the panel text: a time loss ignores dieNum, and a death passes it on
    /// as the animation number.
    /// </summary>
    private void ShowLosePanel(bool isTimeEnd, int dieNum)
	{
        if (_isShowedLosePanel) return;

        _isShowedLosePanel = true;

        PanelAction.TryCloseAnyPanel();
        PanelControls.TryCloseAnyPanel();


        MusicPause();

		_gameIsEnd = true;

        if (isTimeEnd)
            PanelLose.SetAsTimeEnd();
        else
            PanelLose.SetAsDieEnd(dieNum);

        SoundLose();

        PanelLose.Show();
	}

	/// <summary>
	/// This method has no guard of its own; the _isHeroOnExit flag in OnHeroInExit keeps it to one
	/// call.
	/// </summary>
	private void ShowWinPanel()
	{
		_gameIsEnd = true;
        PanelAction.TryCloseAnyPanel();
        PanelControls.TryCloseAnyPanel();
        MusicPause();
        SoundWin();

		PanelWin.Show();
	}

	public void ShowTutorialPanel(int step)
	{
        // The tutorial panel is optional in a scene; without it, no pause is set.
        if (PanelTutorial == null) return;
		_onPause = true;
		PanelTutorial.Show(step);
	}

	public void HideTutorialPanel()
	{
		PanelTutorial.Hide();
		_onPause = false;
	}

    /// <summary>
    /// Starts play: clears pause and the lose-panel guard and starts the music, but leaves
    /// _gameIsEnd as it is.
    /// </summary>
    public void LevelGo()
    {
       _onPause = false;
        _isShowedLosePanel = false;
        MusicPlay();
    }

    public void JustPauseOn()
    {
        _onPause = true;
    }

    public void JustPauseOff()
    {
        _onPause = false;
    }

	/// <summary>
	/// True in exactly the cases where Update returns early after RenlatiaLife.Update, so other
	/// scripts can stop their own per-frame work too.
	/// </summary>
	public bool IsGameNotUpdating()
	{
        return _gameIsEnd || _onPause; 
	}

    public bool IsGameOnPause()
    {
        return _onPause;
    }

	public bool IsGameEnd()
	{
		return _gameIsEnd;
	}

    /// <summary>
    /// Order: the win animation plays for the saved world number, the game is saved, and then the
    /// win panel ends play.
    /// </summary>
    public void OnHeroInExit()
	{
        if (_isHeroOnExit) return;
        _isHeroOnExit = true;

		_hero.WinAnimation(RenlatiaLife.UserState.WorldNum);
		RenlatiaLife.SaveGame();

		ShowWinPanel();
	}

    public void NextToWin()
    {
        GoToMap();
    }

	/// <summary>
	/// Ignored once the game has ended; the -1 passed on is not used because isTimeEnd is true.
	/// </summary>
	private void OnTimeEnd()
    {
        if (_gameIsEnd) return;
        _hero.LoseTimeAnimation();
		ShowLosePanel(true, -1);
	}
		

	/// <summary>
	/// The same number drives both the hero's lose animation and the lose panel's death message.
	/// </summary>
	public void OnHeroDie(int loseAnimNum)
	{
        if (_gameIsEnd) return;

        _hero.LoseBadAnimation(loseAnimNum);

        ShowLosePanel(false, loseAnimNum);
	}

    public void OnMoneyCollected()
    {
    }

    /// <summary>
    /// The item is stored in the inventory of the hero currently played, under this level's world,
    /// and then a pickup visual is spawned at pos, or at the hero when pos is zero.
    /// </summary>
    public void OnItemCollected(int itemIndex, Vector3 pos)
    {
        int world = GetTaskController().WorldNum();

        RenlatiaLife.UserState.InventoryAdd(world, _currentHeroPlay, itemIndex);
        SoundItemCollected();

        var picSprite = GetTaskController().GetInventoryItemPic(itemIndex);

        GenerateItem(pos, picSprite);
    }

	/// <summary>
	/// Example: the third key raises the count to 3 and activates the exit; any key after that also
	/// meets the test and calls Activate again.
	/// </summary>
	public void OnGoldKeyCollected()
	{
        SoundGoldKey();
        _goldKeyCollected++;
        PanelAction.ShowGoldKey(_goldKeyCollected);

		if (_goldKeyCollected >= 3)
		{
			ExitLogic.Activate();
            PanelAction.OnAllKeysCollected();
            SoundExitActivated();
		}
	}

	/// <summary>
	/// Values not listed in the switch keep the 5 s default. Example: 10 s left plus Second15 gives
	/// 25 s. The time is added even while the timer is stopped, and a later StartTimer overwrites
	/// the total.
	/// </summary>
	public void OnPrizeTimeCollected(PrizeTimes addTime)
    {
        SoundPrizeTime();
        float time = 5f;
        switch (addTime)
        {
            case PrizeTimes.Second5:
                time = 5f;
                break;
            case PrizeTimes.Second15:
                time = 15f;
                break;
            case PrizeTimes.Second30:
                time = 30f;
                break;
        }
        _totalTime += time;
        PanelAction.OnAddTime(addTime);
	}

    public void SetActionArrowIdle()
    {
        PanelAction.TouchMove(MoveDirection.Idle, _taskPanelShowed);
    }

    public bool TimerIsGoing()
	{
		return _timeOnGoing;
	}

	/// <summary>
	/// Replaces the remaining time instead of adding to it, and updates the display at once.
	/// </summary>
	public void StartTimer(float time)
    {
		_timeOnGoing = true;
        _totalTime = time;
		PanelAction.SetGoingTime(_timeOnGoing);
        PanelAction.UpdateTime(_totalTime);
	}

	/// <summary>
	/// Zeroes the time without calling OnTimeEnd, because Update only counts down while
	/// _timeOnGoing is true.
	/// </summary>
	public void StopTimer()
    {
		_timeOnGoing = false;
        _totalTime = 0;
		PanelAction.SetGoingTime(_timeOnGoing);
		PanelAction.UpdateTime(_totalTime);
	}

    private void MoneyUpdate()
    {
        PanelAction.Money.UpdateMoney();
    }

    /// <summary>
    /// The money display is refreshed first and then the spend animation plays; the amount is not
    /// passed, so UpdateMoney must read it from the saved state.
    /// </summary>
    private void MoneySpend()
    {
        MoneyUpdate();
        PanelAction.Money.MoneySpend();
    }

    private void MoneyEarned()
    {
        MoneyUpdate();
        PanelAction.Money.MoneyEarn();
    }

    public UserStateData.HeroTypes GetCurrentHeroType()
    {
        return _currentHeroPlay;
    }

    /// <summary>
    /// The previous hero goes back to standing before the switch. A value other than Hero1 or Hero2
    /// updates _currentHeroPlay but leaves _hero pointing at the old hero.
    /// </summary>
    private void HeroesSetCurrent(UserStateData.HeroTypes heroIndex)
    {
        _currentHeroPlay = heroIndex;
        if (_hero != null)
            _hero.AnimationStanding();

        if (heroIndex == UserStateData.HeroTypes.Hero1)
            _hero = _hero1;
        else if (heroIndex == UserStateData.HeroTypes.Hero2)
            _hero = _hero2;

        _hero.JustRotateDown();
        _hero.AnimationWaving();
    }

    public void ChangeCurrentHeroWithAnim(UserStateData.HeroTypes heroIndex)
    {
        HeroesSetCurrent(heroIndex);
        CameraLogic.UpdateCameraPos(_hero, true);
    }

    /// <summary>
    /// Writes to saved state only when the current hero differs, and raises HeroHasChanges so that
    /// Start restores it.
    /// </summary>
    public void HeroChangeCurrentIfAnotherForSave()
    {
        if (RenlatiaLife.UserState.HeroDatasChanges.CurrentHeroPlay != _currentHeroPlay)
        {
            RenlatiaLife.UserState.HeroDatasChanges.CurrentHeroPlay = _currentHeroPlay;
            RenlatiaLife.UserState.HeroHasChanges = true;
        }
    }

    /// <summary>
    /// Alternation trace: on the first call _currentBubble is null, becomes Bubble1 and is then
    /// swapped straight to Bubble2, so Bubble2 shows first and Bubble1 next.
    /// </summary>
    public void BubbleShow(bool isHero, bool lookRight, Vector3 pos)
    {
        if (_currentBubble == null) _currentBubble = Bubble1;
        if (_currentBubble == Bubble1) _currentBubble = Bubble2;
        else if (_currentBubble == Bubble2) _currentBubble = Bubble1;
        // A zero pos means the position is worked out from the hero and from _currentTaskDot's
        // look direction, so _currentTaskDot must already be set by TaskSteppedIn.
        if (pos == Vector3.zero)
        {
            if (isHero)
            {
                // The hero's own bubble sits 0.4 along z, mirrored toward the right for Up to
                // RightDown and toward the left for the rest. Example: hero at (5, 0, 5) facing
                // Down gives (5.4, 0, 4.6).
                pos = _hero.transform.localPosition;
                if (_currentTaskDot.LookDirection != HeroLookDirectionOnDialog.None)
                {
                    switch (_currentTaskDot.LookDirection)
                    {
                        case HeroLookDirectionOnDialog.Up:
                            pos = pos + new Vector3(0, 0, 0.4f);
                            lookRight = true;
                            break;
                        case HeroLookDirectionOnDialog.UpRight:
                            pos = pos + new Vector3(0, 0, 0.4f);
                            lookRight = true;
                            break;
                        case HeroLookDirectionOnDialog.Right:
                            pos = pos + new Vector3(0, 0, 0.4f);
                            lookRight = true;
                            break;
                        case HeroLookDirectionOnDialog.RightDown:
                            pos = pos + new Vector3(0, 0, 0.4f);
                            lookRight = true;
                            break;
                        case HeroLookDirectionOnDialog.Down:
                            pos = pos + new Vector3(0.4f, 0, -0.4f);
                            lookRight = false;
                            break;
                        case HeroLookDirectionOnDialog.DownLeft:
                            pos = pos + new Vector3(0, 0, -0.4f);
                            lookRight = false;
                            break;
                        case HeroLookDirectionOnDialog.Left:
                            pos = pos + new Vector3(0, 0, -0.4f);
                            lookRight = false;
                            break;
                        case HeroLookDirectionOnDialog.LeftUp:
                            pos = pos + new Vector3(0, 0, -0.4f);
                            lookRight = false;
                            break;
                    }
                }
            }
            else
            {
                // The other speaker's bubble sits 2.4 from the hero in the look direction, and
                // lookRight is kept as passed. Example: hero at (5, 0, 5) facing Right gives (5,
                // 0, 7.4).
                pos = _hero.transform.localPosition;
                if (_currentTaskDot.LookDirection != HeroLookDirectionOnDialog.None)
                {
                    switch (_currentTaskDot.LookDirection)
                    {
                        case HeroLookDirectionOnDialog.Up:
                            pos = pos + new Vector3(-2.4f, 0, 0);
                            break;
                        case HeroLookDirectionOnDialog.UpRight:
                            pos = pos + new Vector3(-2.4f, 0, 2.4f);
                            break;
                        case HeroLookDirectionOnDialog.Right:
                            pos = pos + new Vector3(0, 0, 2.4f);
                            break;
                        case HeroLookDirectionOnDialog.RightDown:
                            pos = pos + new Vector3(2.4f, 0, 2.4f);
                            break;
                        case HeroLookDirectionOnDialog.Down:
                            pos = pos + new Vector3(2.4f, 0, 0);
                            break;
                        case HeroLookDirectionOnDialog.DownLeft:
                            pos = pos + new Vector3(2.4f, 0, -2.4f);
                            break;
                        case HeroLookDirectionOnDialog.Left:
                            pos = pos + new Vector3(0, 0, -2.4f);
                            break;
                        case HeroLookDirectionOnDialog.LeftUp:
                            pos = pos + new Vector3(-2.4f, 0, -2.4f);
                            break;
                    }
                }
            }
        }

        // The second argument is the inverse of lookRight.
        _currentBubble.SignShow(pos, !lookRight);


        SoundActionDialog();
    }

    public void BubbleHide()
    {
        if (_currentBubble == null) return;
        _currentBubble.SignHide();
    }

    public TaskBigQuestController GetTaskBigQuestController()
    {
        return _bigQuestController;
    }

	public TaskController GetTaskController()
	{
		return TaskController;
	}

    /// <summary>
    /// Filled once in TasksInits; GetTaskDot searches it to push model changes to the markers in
    /// the scene.
    /// </summary>
    private readonly List<TaskDotLogic> _tasksDots = new List<TaskDotLogic>();

    private TaskTypes _currentTaskType = TaskTypes.Dialog;

    /// <summary>
    /// Only direct children of the container are scanned, and children without TaskDotLogic are
    /// skipped. Every dot's TaskIndexNum must have a task model, because the model is read without
    /// a null check.
    /// </summary>
    private void TasksInits()
    {
        foreach (Transform item in TasksContainer.transform)
        {
            TaskDotLogic taskDot = item.GetComponent<TaskDotLogic>();
            if (taskDot == null) continue;
            _tasksDots.Add(taskDot);

            var taskModel = RenlatiaLife.Tasks.GetTaskModel(TaskController.WorldNum(), taskDot.TaskIndexNum);
            taskDot.Init(this, taskModel.IsActive, taskModel.IsHightLight);
    
        }
    }

    /// <summary>
    /// Returns null for a task from another world or for an index with no marker; with duplicate
    /// indices the first dot in child order wins.
    /// </summary>
    private TaskDotLogic GetTaskDot(int world, int taskIndex)
    {
        if (world != TaskController.WorldNum()) return null;

        return _tasksDots.FirstOrDefault(f => f.TaskIndexNum == taskIndex);
    }

    private TaskDotLogic _currentTaskDot;
    private TaskModel _currentTask;
    private bool _taskPanelShowed;
    /// <summary>
    /// The panel flag is set early and cleared again if no model exists for the index, so a marker
    /// without a task shows nothing.
    /// </summary>
    public void TaskSteppedIn(int taskIndexNum, TaskDotLogic taskDot)
    {
        _taskPanelShowed = true;

        _currentTaskDot = taskDot;
        _currentTask = RenlatiaLife.Tasks.GetTaskModel(TaskController.WorldNum(), taskIndexNum);

        if (_currentTask == null)
        {
            _taskPanelShowed = false;
            return;
        }

        _currentTaskType = _currentTask.TaskType;

        if (taskDot.CanReactionInHeroMove)
            _hero.DoIdle();

        TaskActionShow();

    }

    /// <summary>
    /// The marker's highlight stays hidden while its panel is open; TaskActionHide brings it back.
    /// </summary>
    private void TaskActionShow()
    {
        _currentTaskDot.HideHightLight();
        PanelAction.TaskActionShow(_currentTask);
    }


    /// <summary>
    /// Clears the current task and dot; after this TaskActonDo and TaskActonEnd fall into their
    /// null-task early returns.
    /// </summary>
    public void TaskActionHide()
    {
        _taskPanelShowed = false;
        PanelAction.TaskActionHide();
        _currentTaskDot.ShowHightLight();
        _currentTask = null;
        _currentTaskDot = null;
    }

    public void TaskActionHideIfShowed()
    {
        if (_taskPanelShowed)
            TaskActionHide();
    }

    /// <summary>
    /// Hero movement is locked from here until TaskActonEnd (on failure) or TaskActonEndAfter turns
    /// it back on.
    /// </summary>
    public void TaskActonDo()
    {
        if (_currentTask == null) return;

        _heroCanMove = false;

        if (_currentTaskType == TaskTypes.Action)
        {
        }
        else if (_currentTaskType == TaskTypes.Dialog)
        {
            GetTaskController().BeforeTaskDialog(_currentTask);
            _hero.HeroLookAtPerc(_currentTaskDot);
        }

        PanelAction.TaskActonDialogDo(_currentTask, _currentHeroPlay);
    }

    /// <summary>
    /// Success keeps movement locked for TaskActonEndAfter. Any of dark, episode change or story
    /// number darkens the world and delays completion by one second. Example: StoryNum 2 with
    /// DoDark false still darkens. Failure ends the dialog or plays the bad action and unlocks
    /// movement here.
    /// </summary>
    public void TaskActonEnd(TaskDialogData dialogData)
    {
        if (_currentTask == null)
        {
            _heroCanMove = true;
            return;
        }

        if (dialogData.IsSuccess)
        {
            if (_currentTaskType == TaskTypes.Action)
            {
                _hero.AnimationDoAction();
                SoundHeroDoActionTask();
            }

            if (dialogData.DoDark || dialogData.ChangeEpisodeNum > 0 || dialogData.StoryNum > 0)
            {
                TaskWorldDoDarkAnimation();
                StartCoroutine(TaskActonEndDarkerTimer(dialogData));
            }
            else
                TaskController.TaskCompleted(dialogData, _currentTask);
        }
        else
        {
            if (_currentTaskType == TaskTypes.Dialog)
            {
                GetTaskController().AfterTaskDialog(_currentTask);
                _hero.HeroAfterTalking();
            }
            else
            {
                _hero.AnimationDoBadAction();
                SoundHeroDoActionBadTask();
            }

            _heroCanMove = true;
        }
    }

    /// <summary>
    /// _currentTask is read when the wait ends, not when it starts, so completion uses whatever
    /// task is current after the second.
    /// </summary>
    private IEnumerator TaskActonEndDarkerTimer(TaskDialogData dialogData)
    {
        yield return new WaitForSeconds(1f);
        TaskController.TaskCompleted(dialogData, _currentTask);
    }

    /// <summary>
    /// An episode or story change leaves for the story screen and returns before anything else, so
    /// movement stays locked. Otherwise the world is lit again if it was darkened, inventory and
    /// quest changes are shown, and movement is unlocked last.
    /// </summary>
    public void TaskActonEndAfter(TaskDialogData dialogData)
    {
        if (_currentTask == null)
        {
            _heroCanMove = true;
            return;
        }

        if (dialogData.ChangeEpisodeNum > 0 || dialogData.StoryNum > 0)
        {
            RenlatiaLife.GoToStory();
            return;
        }

        if (dialogData.DoDark)
        {
            TaskWorldDoDarkEndAnimation();
        }

        if (_currentTaskType == TaskTypes.Dialog)
        {
            GetTaskController().AfterTaskDialog(_currentTask);
            _hero.HeroAfterTalking();
        }
        else
        {
            GetTaskController().AfterTaskDialog(_currentTask);
        }

        // Every change gets its world animation, but only changes marked ForHero also show the
        // new-item notice in the action panel.
        foreach (var inventChange in dialogData.InventoryChanges)
        {
            if (inventChange.ForHero)
            {
                PanelAction.InventoryNew(inventChange.WorldNum, inventChange.InventoryIndex, inventChange.HeroType);
            }

            GetTaskController().NewInventoryObjectForHeroAnimation(inventChange);
        }

        // Both quest slots are handled the same way: the new-quest notice needs both ChangingNew
        // and IsNew, and completion also plays the quest sound.
        if (dialogData.BigQuestChange1.HasChanging)
        {
            if (dialogData.BigQuestChange1.ChangingNew && dialogData.BigQuestChange1.IsNew)
                PanelAction.BigQuestNew(dialogData.BigQuestChange1.BigQuestNum);

            if (dialogData.BigQuestChange1.ChangingCompleted)
            {
                PanelAction.BigQuestCompleted(dialogData.BigQuestChange1.BigQuestNum);
                SoundQuestCompleted();
            }
        }

        if (dialogData.BigQuestChange2.HasChanging)
        {
            if (dialogData.BigQuestChange2.ChangingNew && dialogData.BigQuestChange2.IsNew)
                PanelAction.BigQuestNew(dialogData.BigQuestChange2.BigQuestNum);

            if (dialogData.BigQuestChange2.ChangingCompleted)
            {
                PanelAction.BigQuestCompleted(dialogData.BigQuestChange2.BigQuestNum);
                SoundQuestCompleted();
            }
        }

        // Any positive bribe plays the spend animation once, whatever the amount.
        if (dialogData.Bribe > 0)
        {
            MoneySpend();
        }

        _heroCanMove = true;

    }


    /// <summary>
    /// The model is updated even when its marker is in another world; the scene marker changes only
    /// if GetTaskDot finds it.
    /// </summary>
    public void TaskSetEnable(bool enable, TaskModel taskModel)
    {
        taskModel.IsActive = enable;
        var taskDot = GetTaskDot(taskModel.WorldNum, taskModel.TaskIndex);
        if (taskDot != null)
        {
            taskDot.TaskSetEnable(enable);
        }
    }

    /// <summary>
    /// Same pattern as TaskSetEnable, for the highlight flag.
    /// </summary>
    public void TaskHighLight(bool enable, TaskModel taskModel)
    {
        taskModel.IsHightLight = enable;
        var taskDot = GetTaskDot(taskModel.WorldNum, taskModel.TaskIndex);
        if (taskDot != null)
        {
            taskDot.SetHightLight(enable);
        }
    }

    private void TaskWorldDoDarkAnimation()
    {
        Darker.DoDark();
    }

    private void TaskWorldDoDarkEndAnimation()
    {
        Darker.DoLight();
    }

    #region HeroChanges

    public void Hero1TaskChangePos(TaskDialogHeroChanges heroChanges)
    {
        if (_hero1 == null) return;
        _hero1.HeroTaskChangePos(heroChanges);
    }

    public void Hero2TaskChangePos(TaskDialogHeroChanges heroChanges)
    {
        if (_hero2 == null) return;
        _hero2.HeroTaskChangePos(heroChanges);
    }


    /// <summary>
    /// Ignored without a position change; otherwise HeroHasChanges is raised and the position and
    /// four move permissions are copied field by field into the saved slot of the given hero.
    /// </summary>
    public void HeroesTaskChangePosForSave(TaskDialogHeroChanges heroChanges, UserStateData.HeroTypes heroType)
    {
        if (!heroChanges.HasChangePosition)
            return;

        RenlatiaLife.UserState.HeroHasChanges = true;

        if (heroType == UserStateData.HeroTypes.Hero1)
        {
            if (heroChanges.HasChangePosition)
            {
                RenlatiaLife.UserState.HeroDatasChanges.Hero1Changes.HasChangePosition = true;
                RenlatiaLife.UserState.HeroDatasChanges.Hero1Changes.Position = heroChanges.Position;
                RenlatiaLife.UserState.HeroDatasChanges.Hero1Changes.CanMoveUp = heroChanges.CanMoveUp;
                RenlatiaLife.UserState.HeroDatasChanges.Hero1Changes.CanMoveRight = heroChanges.CanMoveRight;
                RenlatiaLife.UserState.HeroDatasChanges.Hero1Changes.CanMoveDown = heroChanges.CanMoveDown;
                RenlatiaLife.UserState.HeroDatasChanges.Hero1Changes.CanMoveLeft = heroChanges.CanMoveLeft;

            }
        }
        else if (heroType == UserStateData.HeroTypes.Hero2)
        {
            if (heroChanges.HasChangePosition)
            {
                RenlatiaLife.UserState.HeroDatasChanges.Hero2Changes.HasChangePosition = true;
                RenlatiaLife.UserState.HeroDatasChanges.Hero2Changes.Position = heroChanges.Position;
                RenlatiaLife.UserState.HeroDatasChanges.Hero2Changes.CanMoveUp = heroChanges.CanMoveUp;
                RenlatiaLife.UserState.HeroDatasChanges.Hero2Changes.CanMoveRight = heroChanges.CanMoveRight;
                RenlatiaLife.UserState.HeroDatasChanges.Hero2Changes.CanMoveDown = heroChanges.CanMoveDown;
                RenlatiaLife.UserState.HeroDatasChanges.Hero2Changes.CanMoveLeft = heroChanges.CanMoveLeft;
            }
        }


    }

    #endregion


    #region Signs
    /// <summary>
    /// Every sign marker directly under the container is initialised as active.
    /// </summary>
    private void SignInits()
    {
        foreach (Transform item in SignContainer.transform)
        {
            SignDotLogic signDot = item.GetComponent<SignDotLogic>();
            if (signDot == null) continue;

            bool isActive = true;
            signDot.Init(this, isActive);

        }
    }

    #endregion

    #region Heroes changers

    private void HeroChangerInits()
    {
        foreach (Transform item in HeroChangerContainer.transform)
        {
            HeroChangerLogic heroChanger = item.GetComponent<HeroChangerLogic>();
            if (heroChanger == null) continue;

            heroChanger.Init(this);

        }
    }

    /// <summary>
    /// Only a changer meant for the hero currently played reacts; its data is kept in
    /// _heroWantToChangingData for HeroChangeDo.
    /// </summary>
    public void OnHeroChangerStepped(TaskDialogHeroChanges heroChanges, UserStateData.HeroTypes heroNum)
    {
        if (heroNum != _currentHeroPlay)
            return;
        _heroChangerPanelShowed = true;

        _heroWantToChangingData = heroChanges;

        HeroChangeShow();
    }

    #endregion

    #region HeroChange
    private TaskDialogHeroChanges _heroWantToChangingData = default(TaskDialogHeroChanges);
    private bool _heroChangerPanelShowed;
    private void HeroChangeShow()
    {
        PanelAction.HeroChangerShow(_currentHeroPlay);
    }

    /// <summary>
    /// Order: the panel closes, the stored changes are saved for the hero being left (the one still
    /// current), the hero toggles with a camera move, and the new current hero is written to saved
    /// state. If the stored data had no position, HeroHasChanges is not raised here.
    /// </summary>
    public void HeroChangeDo()
    {
        HeroChangeHide();

        HeroesTaskChangePosForSave(_heroWantToChangingData, _currentHeroPlay);
        if (_currentHeroPlay == UserStateData.HeroTypes.Hero1)
        {
            _currentHeroPlay = UserStateData.HeroTypes.Hero2;
            ChangeCurrentHeroWithAnim(_currentHeroPlay);
        }
        else
        {
            _currentHeroPlay = UserStateData.HeroTypes.Hero1;
            ChangeCurrentHeroWithAnim(_currentHeroPlay);
        }

        RenlatiaLife.UserState.HeroDatasChanges.CurrentHeroPlay = _currentHeroPlay;
    }

    public void HeroChangeHide()
    {
        _heroChangerPanelShowed = false;
        PanelAction.HeroChangerHide();
    }

    public void HeroChangeHideIfShowed()
    {
        if (_heroChangerPanelShowed)
            HeroChangeHide();
    }

    #endregion

    /// <summary>
    /// DebugTextAddDo appends to this string; DebugTextDo replaces the shown text but leaves the
    /// string, so the next add shows all earlier appended messages again.
    /// </summary>
    private string _debugMsgBuilder = string.Empty;
    
    public Text DebugText;

    public void DebugTextDo(string msg)
    {
        DebugText.text = msg;
    }

    public void DebugTextAddDo(string msg)
    {
        _debugMsgBuilder += msg;
        DebugText.text = _debugMsgBuilder;
    }

	private bool _dbgTreesOn = true;
    private bool _dbgRoadsOn = true;
    private bool _dbgBuldsOn = true;

	public void DoTest()
    {
    }

    /// <summary>
    /// Each debug toggle flips its own flag and sets the group active to match; each does nothing
    /// when its group is not assigned.
    /// </summary>
    public void DebugToggleTrees()
    {
        if (TreeObjs == null) return;
        _dbgTreesOn = !_dbgTreesOn;
        TreeObjs.SetActive(_dbgTreesOn);
    }

    public void DebugToggleRoads()
    {
        if (SpriteRounds == null) return;
        _dbgRoadsOn = !_dbgRoadsOn;
        SpriteRounds.SetActive(_dbgRoadsOn);
    }

    public void DebugToggleBuilds()
    {
        if (BuildsObjs == null) return;
        _dbgBuldsOn = !_dbgBuldsOn;
        BuildsObjs.SetActive(_dbgBuldsOn);
    }

	/// <summary>
	/// Swipe tracking: fingerStart is the reference point of the current gesture, and _fingerDown
	/// is true only between a press and its release.
	/// </summary>
	private Vector3 fingerStart = Vector2.zero;
	private Vector3 fingerEnd = Vector2.zero;
	private bool _fingerDown = false;
	private bool _androInMove = false;
    private Vector2 _currTapPos = Vector2.zero;

	private void Update()
    {
        // The framework update runs every frame, even while paused or after the game ends.
        RenlatiaLife.Update();

		if (_onPause) return;
		if (_gameIsEnd) return;

		// When time runs out it is clamped to 0, but the loss waits while the hero is mid-jump.
		// Example: 0.01 s left and a 0.016 s frame gives -0.006, which is clamped to 0; if the
		// hero is jumping, the check repeats next frame.
		if (_timeOnGoing)
        {
            _totalTime -= Time.deltaTime;
			PanelAction.UpdateTime(_totalTime);
			if (_totalTime <= 0)
            {
                _totalTime = 0f;
                PanelAction.UpdateTime(_totalTime);
                if (!_hero.InJump())
                {
                    OnTimeEnd();
					return;
                }
            }
        }

        CameraLogic.UpdateCameraPos(_hero, true);

        if (Input.GetKeyDown(KeyCode.Q))
        {
            PanelAction.ShowBigQuestDialog();
            return;
        }
        if (Input.GetKeyDown(KeyCode.T))
        {
            PanelAction.ShowBigQuestDialog();
            return;
        }
        if (Input.GetKeyDown(KeyCode.I))
        {
            PanelAction.ShowInventoryDialog();
            return;
        }

        // Space confirms the hero changer first; otherwise it ends an open dialog or starts the
        // shown task.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (PanelAction.HeroChanger.IsShowed)
            {
                PanelAction.HeroChangingDo();
                return;
            }

            if (PanelAction.Tasks.IsShowed && PanelAction.Tasks.DialogUI.IsShowed)
                PanelAction.Tasks.DialogUI.TaskActonDialogEnd();
            else
                PanelAction.Tasks.TaskActonDo();


            return;

        }
        // While a task holds the hero, keys and swipes are ignored, but the timer and camera above
        // still run.
        if (!_heroCanMove )
            return;



        // At most one arrow key counts per frame, checked in the order up, down, left, right.
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            _hero.DoRunUp();
            PanelAction.TouchMove(MoveDirection.Up, _taskPanelShowed);
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            _hero.DoRunDown();
            PanelAction.TouchMove(MoveDirection.Down, _taskPanelShowed);
        }
        else if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            _hero.DoRunLeft();
            PanelAction.TouchMove(MoveDirection.Left, _taskPanelShowed);
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            _hero.DoRunRight();
            PanelAction.TouchMove(MoveDirection.Right, _taskPanelShowed);
        }

		if (Input.GetMouseButtonDown(0))
		{
			fingerStart = Input.mousePosition;
			fingerEnd = Input.mousePosition;
			_fingerDown = true;
		}
		
		if (Input.GetMouseButton(0) && _fingerDown)
		{
			fingerEnd = Input.mousePosition;

				// The larger axis picks the direction, and a tie goes to the vertical branch.
				// Example: a drag from (100, 100) to (160, 120) past the tolerance is a right
				// move. Screen y grows upward, so positive dy is Up.
				if ( Mathf.Abs(fingerEnd.x - fingerStart.x) > GestHelpers.SwipeTolerance || Mathf.Abs(fingerEnd.y - fingerStart.y) > GestHelpers.SwipeTolerance)
            {
					if (Mathf.Abs(fingerStart.x - fingerEnd.x) > Mathf.Abs(fingerStart.y - fingerEnd.y))
					{
						if (fingerEnd.x - fingerStart.x > 0)
						{
                            _hero.DoRunRight();
                            PanelAction.TouchMove(MoveDirection.Right, _taskPanelShowed);
						}
						else
						{
                            _hero.DoRunLeft();
                            PanelAction.TouchMove(MoveDirection.Left, _taskPanelShowed);
						}
					}
					else
					{
						if (fingerEnd.y - fingerStart.y > 0)
						{
                            _hero.DoRunUp();
                            PanelAction.TouchMove(MoveDirection.Up, _taskPanelShowed);
						}
						else
						{
                            _hero.DoRunDown();
                            PanelAction.TouchMove(MoveDirection.Down, _taskPanelShowed);
						}
					}
					// The reference point moves to the current point, so one long drag can trigger
					// several moves in a row.
					fingerStart = fingerEnd;
				}
		}
        // Releasing resets the gesture, so the next press starts from a fresh reference point.
        if (Input.GetMouseButtonUp(0))
		{
			fingerStart = Vector2.zero;
			fingerEnd = Vector2.zero;
			_fingerDown = false;
		}
    }
}
