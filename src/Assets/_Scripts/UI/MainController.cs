/*
 * Drives the main menu scene. Awake initializes RenlatiaLife and hands BackPressed to it, and
 * Start wires up the purchaser, purchase callbacks, language texts, panels and music before hiding
 * the loading image. The options, buy and about panels each hide the main menu controls while open
 * and restore them on close, and BackPressed closes whichever panel is open before it would quit.
 * GoToMap decides between entering the story and asking for a purchase, using a cached
 * full-version flag that the purchase checks keep up to date. Update forwards every frame to
 * RenlatiaLife.Update.
 */
using UnityEngine;
using IxradexFramework;
using IxradexFramework.Helpers;

public class MainController : MonoBehaviour
{
	public LoadingImgUI LoadingImg;

	public ImageButtonUI PlayBtn;
	public GameObject OptionBtn;
	public GameObject AboutBtn;

	public PanelOptionsUI PanelOptions;
	public PanelBuyUI PanelBuy;
	public PanelAboutUI PanelAbout;

	public ZePurchaser Purchaser;

	public AudioSource MusicSource;

	private AudioSource _audio;

	public AudioClip AudioClickSmall;

	// language
	public GameObject ChangeLngBtn;
	public GameObject LngRusBtn;
	public GameObject LngEngBtn;

	public ImageButtonUI BuyBtn;
	public UnityEngine.UI.Text LngNameText;
	public UnityEngine.UI.Text LngNameBackText;

	public UnityEngine.UI.Image BigTitle;

	public Sprite BigTitleRus;
	public Sprite BigTitleEng;

	/// <summary>
	/// Runs before Start, so RenlatiaLife is initialized before Start reads its Language, purchase
	/// state and music setting.
	/// </summary>
	private void Awake() 
	{
		RenlatiaLife.Init();
		RenlatiaLife.ScreenInit(BackPressed);
	}

	void Start() 
	{
		_audio = GetComponent<AudioSource>();

		HideMainBuyBtn();
		
		// When the field is not set in the inspector, the purchaser is found by its tag, and the
		// code assumes such an object exists.
		if (Purchaser == null)
		{
			var obj = GameObject.FindGameObjectWithTag("ZePurch");
			Purchaser = obj.GetComponent<ZePurchaser>();
		}

		// InitBeforeActivate receives success and failure callbacks. If IsInitSuccess is already
		// true the buy button path runs at once; otherwise an inactive purchaser object is
		// activated.
		Purchaser.InitBeforeActivate(AfterPurchaseSuccessInited,  AfterPurchaseFailedInited);

		if (Purchaser.IsInitSuccess)
		{
			ShowMainBuyBtn();
		}
		else if(Purchaser.gameObject.activeSelf == false)
		{
			Purchaser.gameObject.SetActive(true);
		}
		
		// The failure callback fills both error slots, and OnDestroy replaces all three with null.
		RenlatiaLife.InitPurchaseCallbacks(PastBuy10Lives, PastBuy10LivesFail, PastBuy10LivesFail);

		OnUpdateLanguage();
		
		PanelOptions.Init();
		PanelBuy.Init();
		PanelAbout.Init();
		
		InitMusic();

		if (RenlatiaLife.Language == GameLanguages.Russian)
		{
			BigTitle.sprite = BigTitleRus;
		}
		else
		{
			BigTitle.sprite = BigTitleEng;
		}
		
		OnScreenSizeChange();
		
		RenlatiaLife.OnScreenLoaded();
		LoadingImg.AnimHide();
	}

	private void OnScreenSizeChange()
	{
		DisplayHelper.UpdateScreenSacle();
	}

	/// <summary>
	/// Clears the purchase callbacks so RenlatiaLife does not call into this controller after it is
	/// destroyed.
	/// </summary>
	private void OnDestroy()
	{
		RenlatiaLife.InitPurchaseCallbacks(null, null, null);
	}

	/// <summary>
	/// Closes the first open panel, checking options, then buy, then about. Only when none is open
	/// does it quit the application.
	/// </summary>
	private void BackPressed()
	{
		if (PanelOptions.IsShowed)
		{
			HideOptions();
			return;
		}
		if (PanelBuy.IsShowed)
		{
			HideBuy();
			return;
		}
		if (PanelAbout.IsShowed)
		{
			HideAbout();
			return;
		}
		
		Application.Quit();
	}

	public void GoToMap()
	{
		// Story indices 3 to 7 (0-based) are gated. Example: with StoryNum 5 and no cached full
		// flag, GlobalData.GameFull is checked, leading to the story if set or the buy panel if
		// not. StoryNum 2 or 8, or a cached full flag, goes straight to the story.
		var buyLvlNum = 3; // 0-based
		
		if (
			(RenlatiaLife.UserState.StoryNum >= buyLvlNum) 
			&& (RenlatiaLife.UserState.StoryNum <= 7) 
			&& (!RenlatiaLife.GameIsFullCache)
		)
		{
			if (RenlatiaLife.GlobalData.GameFull)
			{
				LoadingImg.AnimShow();
				RenlatiaLife.GoToStory();
			}
			else
			{
				ShowBuy();
			}
		}
		else
		{
			LoadingImg.AnimShow();
			RenlatiaLife.GoToStory();
		}
	}

	#region sound

	public void InitMusic()
	{
		if (RenlatiaLife.MusicEnabled)
		{
			MusicSource.Play();
		}
		else
		{
			MusicSource.Stop();
		}
	}

	public void SoundClickSmall()
	{
		_audio.PlayOneShot(AudioClickSmall);
	}

	#endregion
	
	#region panels

	public void ShowOptions()
	{
		if (PanelOptions.IsShowed)
			return;

		SoundClickSmall();

		// While a panel is open, every main menu control is hidden, including the language flags
		// and the buy button.
		PlayBtn.gameObject.SetActive(false);
		AboutBtn.gameObject.SetActive(false);
		OptionBtn.gameObject.SetActive(false);
		LngRusBtn.gameObject.SetActive(false);
		LngEngBtn.gameObject.SetActive(false);
		
		ChangeLngBtn.gameObject.SetActive(false);
		LngNameText.gameObject.SetActive(false);
		LngNameBackText.gameObject.SetActive(false);

		HideMainBuyBtn();

		PanelOptions.Show();
	}

	public void HideOptions()
	{
		if(!PanelOptions.IsShowed)
			return;

		SoundClickSmall();

		PlayBtn.gameObject.SetActive(true);
		AboutBtn.gameObject.SetActive(true);
		OptionBtn.gameObject.SetActive(true);
		// The flags stay hidden on close and only appear through ShowLanguageFlags.
		LngRusBtn.gameObject.SetActive(false);
		LngEngBtn.gameObject.SetActive(false);
		
		ChangeLngBtn.gameObject.SetActive(true);
		LngNameText.gameObject.SetActive(true);
		LngNameBackText.gameObject.SetActive(true);

		ShowMainBuyBtn();
		
		PanelOptions.Hide();
	}

	public void ShowBuy()
	{
		if (PanelBuy.IsShowed)
			return;
		
		SoundClickSmall();
		
		PlayBtn.gameObject.SetActive(false);
		AboutBtn.gameObject.SetActive(false);
		OptionBtn.gameObject.SetActive(false);
		LngRusBtn.gameObject.SetActive(false);
		LngEngBtn.gameObject.SetActive(false);
		
		ChangeLngBtn.gameObject.SetActive(false);
		LngNameText.gameObject.SetActive(false);
		LngNameBackText.gameObject.SetActive(false);

		HideMainBuyBtn();
		
		PanelBuy.Show();
	}

	public void HideBuy()
	{
		if (!PanelBuy.IsShowed)
			return;
		
		SoundClickSmall();

		PlayBtn.gameObject.SetActive(true);
		AboutBtn.gameObject.SetActive(true);
		OptionBtn.gameObject.SetActive(true);
		LngRusBtn.gameObject.SetActive(false);
		LngEngBtn.gameObject.SetActive(false);
		
		ChangeLngBtn.gameObject.SetActive(true);
		LngNameText.gameObject.SetActive(true);
		LngNameBackText.gameObject.SetActive(true);

		ShowMainBuyBtn();
		
		PanelBuy.Hide();
	}
	
	public void ShowAbout()
	{
		if(PanelAbout.IsShowed)
			return;

		SoundClickSmall();

		PlayBtn.gameObject.SetActive(false);
		AboutBtn.gameObject.SetActive(false);
		OptionBtn.gameObject.SetActive(false);
		LngRusBtn.gameObject.SetActive(false);
		LngEngBtn.gameObject.SetActive(false);
		
		ChangeLngBtn.gameObject.SetActive(false);
		LngNameText.gameObject.SetActive(false);
		LngNameBackText.gameObject.SetActive(false);

		HideMainBuyBtn();
		
		PanelAbout.Show();
	}

	public void HideAbout()
	{
		if(!PanelAbout.IsShowed)
			return;
		
		SoundClickSmall();

		PlayBtn.gameObject.SetActive(true);
		AboutBtn.gameObject.SetActive(true);
		OptionBtn.gameObject.SetActive(true);
		LngRusBtn.gameObject.SetActive(false);
		LngEngBtn.gameObject.SetActive(false);
		
		ChangeLngBtn.gameObject.SetActive(true);
		LngNameText.gameObject.SetActive(true);
		LngNameBackText.gameObject.SetActive(true);

		ShowMainBuyBtn();
		
		PanelAbout.Hide();
	}
	
	#endregion

	#region buy
	
	private void AfterPurchaseSuccessInited()
	{
		InitMainBuyBtn();
	}

	/// <summary>
	/// When purchasing fails to initialize, the stored GlobalData flag alone sets the cached
	/// full-version state.
	/// </summary>
	private void AfterPurchaseFailedInited()
	{
		HideMainBuyBtn();
		var fullCache = RenlatiaLife.GlobalData.GameFull;
		RenlatiaLife.GameIsFullCache = fullCache;
		if (fullCache)
		{
			OnCheckingBuySucc();
		}
	}
	
	/// <summary>
	/// Sets the cache from GlobalData. If the game is not full yet, the purchaser is asked to check
	/// ownership, and its answer updates the cache through OnCheckingBuySucc or OnCheckingBuyFail.
	/// </summary>
	private void InitMainBuyBtn()
	{
		HideMainBuyBtn();
		
		var fullCache = RenlatiaLife.GlobalData.GameFull;
		RenlatiaLife.GameIsFullCache = fullCache;
		
		if (fullCache)
		{
			OnCheckingBuySucc();
		}
		else
		{
			Purchaser.CheckFullAccessProduct(OnCheckingBuySucc, OnCheckingBuyFail);
		}
	}

	private void OnCheckingBuySucc()
	{
		RenlatiaLife.GameIsFullCache = true;
		
		HideMainBuyBtn();
	}

	private void OnCheckingBuyFail()
	{
		RenlatiaLife.GameIsFullCache = false;
		
		ShowMainBuyBtn();
	}

	private void ShowMainBuyBtn()
	{
	}

	private void HideMainBuyBtn()
	{
		BuyBtn.gameObject.SetActive(false);
	}

	/// <summary>
	/// The panel's buy button stays hidden while the request runs, and PastBuy10LivesFail shows it
	/// again along with the error message.
	/// </summary>
	public void OnBuy()
	{
		PanelBuy.LogClear();
		PanelBuy.LogShow("try to buy..");
		
		PanelBuy.HideBuyBtn();

		Purchaser.BuyFullVersion();
	}
	
	public void OnRestoreBuy()
	{
		PanelBuy.LogClear();
		PanelBuy.LogShow("restoring..");
		
		PanelBuy.HideBuyBtn();
		
		Purchaser.RestorePurchases();
	}

	/// <summary>
	/// Registered in Start as the first purchase callback. It closes the buy panel and marks the
	/// game full, so GoToMap no longer asks.
	/// </summary>
	private void PastBuy10Lives()
	{
		HideBuy();
		HideMainBuyBtn();
		
		RenlatiaLife.GameIsFullCache = true;
	}

	private void PastBuy10LivesFail(string errMsg)
	{
		PanelBuy.LogShow(errMsg);
		
		PanelBuy.ShowBuyBtn();
	}
	
	#endregion

	#region language

	public void ShowLanguageFlags()
	{
		SoundClickSmall();
		
		LngRusBtn.gameObject.SetActive(true);
		LngEngBtn.gameObject.SetActive(true);
		
		ChangeLngBtn.gameObject.SetActive(false);
	}

	/// <summary>
	/// Only the integer value of GameLanguages.English selects English; every other index falls
	/// back to Russian.
	/// </summary>
	public void SetLanguage(int languageIndex)
	{
		SoundClickSmall();
		
		var lng = GameLanguages.Russian;
		if (languageIndex == (int)GameLanguages.English)
		{
			lng = GameLanguages.English;
		}
		
		RenlatiaLife.SetLanguage(lng);
		
		OnUpdateLanguage();
		
		LngRusBtn.gameObject.SetActive(false);
		LngEngBtn.gameObject.SetActive(false);
		
		ChangeLngBtn.gameObject.SetActive(true);
	}

	/// <summary>
	/// Refreshes every localized label, the language name pair and the title sprite. SetLanguage
	/// must update RenlatiaLife first, because all of these read its Language.
	/// </summary>
	public void OnUpdateLanguage()
	{
		PlayBtn.UpdateLanguage();

		PanelOptions.OnUpdateLanguage();
		PanelAbout.OnUpdateLanguage();
		PanelBuy.OnUpdateLanguage();
		BuyBtn.UpdateLanguage();

		var lngName = "русский";
		if (RenlatiaLife.Language == GameLanguages.English)
		{
			lngName = "english";
		}

		LngNameText.text = lngName;
		LngNameBackText.text = lngName;

		if (RenlatiaLife.Language == GameLanguages.Russian)
		{
			BigTitle.sprite = BigTitleRus;
		}
		else
		{
			BigTitle.sprite = BigTitleEng;
		}
	}
	#endregion

	void Update ()
	{
		RenlatiaLife.Update();
	}
}
