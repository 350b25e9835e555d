/*
 * Manages the settings panel: sound and music toggles backed by RenlatiaLife, and a game reset
 * guarded by three confirmation checks. Init syncs the sound and music buttons with the stored
 * settings and clears all checks and the reset toggle. Each check handler flips its own box and
 * then recomputes the reset toggle, which is on only when all three checks are on. ResetGame acts
 * only in that state. Show and Hide toggle the panel and its Substrate and ignore repeated calls.
 */
using UnityEngine;
using UnityEngine.UI;
using IxradexFramework;

public class PanelOptionsUI : MonoBehaviour {

	public SubstrateUI Substrate;

	public Text TitleBackText;
	public Text TitleText;

	public ToggleImageButtonUI SoundBtn;
	public ToggleImageButtonUI MusicBtn;
	public ToggleImageButtonUI ResetBtn;

	public ToggleImageButtonUI Check1Btn;
	public ToggleImageButtonUI Check2Btn;
	public ToggleImageButtonUI Check3Btn;

	public Text DescResetText;
	
	public bool IsShowed { get; set; }

	/// <summary>
	/// ToggleMusic uses this to call InitMusic after the music setting changes.
	/// </summary>
	public MainController MainController;
	
    void Start () 
    {
		
	}

    public void Init()
    {
	    SoundBtn.SetValue(RenlatiaLife.SoundEnabled);
	    MusicBtn.SetValue(RenlatiaLife.MusicEnabled);
	    
	    Check1Btn.SetValue(false);
	    Check2Btn.SetValue(false);
	    Check3Btn.SetValue(false);
	    ResetBtn.SetValue(false);
    }

    public void OnUpdateLanguage()
    {
	    var title = "Настройки";
	    if (RenlatiaLife.Language == GameLanguages.English)
	    {
		    title = "Options";
	    }
	    
	    TitleBackText.text = title;
	    TitleText.text = title;
	    
	    SoundBtn.UpdateLanguage();
	    MusicBtn.UpdateLanguage();
	    
	    ResetBtn.UpdateLanguage();
	    
	    Check1Btn.UpdateLanguage();
	    Check2Btn.UpdateLanguage();
	    Check3Btn.UpdateLanguage();
	    
	    var desc = "сбросить весь игровой прогресс и начать игру заново";
	    if (RenlatiaLife.Language == GameLanguages.English)
	    {
		    desc = "reset the game progress and restart";
	    }
	    
	    DescResetText.text = desc;
    }

    public void ToggleSound()
    {
	    // The new value is the inverse of the stored setting in RenlatiaLife, not of the button
	    // state. The button is then set to match the stored value.
	    var enable = !RenlatiaLife.SoundEnabled;
	    RenlatiaLife.SetSound(enable);	
	    
	    SoundBtn.SetValue(enable);
    }
    
    public void ToggleMusic()
    {
	    var enable = !RenlatiaLife.MusicEnabled;
	    RenlatiaLife.SetMusic(enable);
	    
	    MusicBtn.SetValue(enable);
	    
	    // The call comes after SetMusic, so it runs with the new setting already stored.
	    MainController.InitMusic();
    }
    
    public void SetCheck1On()
    {
	    if (Check1Btn.IsOn())
	    {
		    Check1Btn.SetValue(false);
	    }
	    else
	    {
		    Check1Btn.SetValue(true);
	    }
	    
	    DoResetEnable();
    }

    public void SetCheck2On()
    {
	    if (Check2Btn.IsOn())
	    {
		    Check2Btn.SetValue(false);
	    }
	    else
	    {
		    Check2Btn.SetValue(true);
	    }
	    
	    DoResetEnable();
    }
    
    public void SetCheck3On()
    {
	    if (Check3Btn.IsOn())
	    {
		    Check3Btn.SetValue(false);
	    }
	    else
	    {
		    Check3Btn.SetValue(true);
	    }
	    
	    DoResetEnable();
    }

    /// <summary>
    /// Example: checks on, on, off leave the reset toggle off. Turning the third check on sets the
    /// toggle on, and clearing any one check turns it off again.
    /// </summary>
    private void DoResetEnable()
    {
	    if (Check1Btn.IsOn() && Check2Btn.IsOn() && Check3Btn.IsOn())
	    {
		    ResetBtn.SetValue(true);
	    }
	    else
	    {
		    ResetBtn.SetValue(false);
	    }
    }

    public void ResetGame()
    {
	    if (!ResetBtn.IsOn())
	    {
		    return;
	    }
	    
	    // The reset button object is deactivated before the reset so it no longer receives
	    // presses. Nothing in this class reactivates it.
	    ResetBtn.gameObject.SetActive(false);
	    RenlatiaLife.ResetGame();
    }

    public void Show()
    {
        if (IsShowed)
        {
            return;
        }

        IsShowed = true;
	    
	    Substrate.Show();

        gameObject.SetActive(true);
    }

    public void Hide()
    {
        if (!IsShowed)
        {
            return;
        }
        
        IsShowed = false;
	    
	    Substrate.Hide();
        
	    gameObject.SetActive(false);
    }
}
