/*
 * Out-of-lives popup offering a 10-life purchase and a full progress reset. Init localizes the
 * texts once at map start, and PreShowInit clears the state each time MapController opens the
 * panel. The reset button turns on only while all three checkboxes are ticked, and ResetGame acts
 * only in that state, wiping progress and moving to the story screen. MapController hides the buy
 * button during a purchase and shows it again on failure or on the next opening.
 */
using UnityEngine;
using UnityEngine.UI;
using IxradexFramework;

public class PanelLivesUI : MonoBehaviour
{
    public SubstrateUI Substrate;

    public Text TitleBackText;
    public Text TitleText;
    public Text DescText;
    public Text DescResetText;

    public ImageButtonUI Buy10Btn;
    public ToggleImageButtonUI ResetBtn;

    public ToggleImageButtonUI Check1Btn;
    public ToggleImageButtonUI Check2Btn;
    public ToggleImageButtonUI Check3Btn;

	public bool IsShowed { get; set; }

    public void Init()
    {
        string titleTxt = "Закончились жизни";
        if (RenlatiaLife.Language == GameLanguages.English)
        {
            titleTxt = "Need lives";
        }
        TitleBackText.text = titleTxt;
        TitleText.text = titleTxt;


        string descTxt = "купить 10 жизней";
        if (RenlatiaLife.Language == GameLanguages.English)
        {
            descTxt = "buy 10 lives";
        }
        DescText.text = descTxt;
        Buy10Btn.UpdateLanguage();

        string descResetTxt = "сбросить весь игровой прогресс и начать игру заново";
        if (RenlatiaLife.Language == GameLanguages.English)
        {
            descResetTxt = "reset the game progress and restart";
        }
        DescResetText.text = descResetTxt;
        ResetBtn.UpdateLanguage();

        Check1Btn.UpdateLanguage();
        Check2Btn.UpdateLanguage();
        Check3Btn.UpdateLanguage();
    }

    /// <summary>
    /// Resets the confirm sequence so a reopened panel never starts with reset armed. It also shows
    /// the buy button in case a failed or finished purchase hid it.
    /// </summary>
    public void PreShowInit()
    {
        EnableBuy10Btn();

        Check1Btn.SetValue(false);
        Check2Btn.SetValue(false);
        Check3Btn.SetValue(false);
        ResetBtn.SetValue(false);
    }

    /// <summary>
    /// Toggles the first checkbox and recomputes the reset button; SetCheck2On and SetCheck3On do
    /// the same for their boxes.
    /// </summary>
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
    /// ResetBtn mirrors the AND of the three boxes. For example, on, on, off gives off; ticking the
    /// third box turns it on, and unticking any box turns it off again.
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

    /// <summary>
    /// Does nothing unless ResetBtn is on. Hiding the button first keeps a second tap from running
    /// the reset again while the scene changes.
    /// </summary>
    public void ResetGame()
    {
        if (!ResetBtn.IsOn())
        {
            return;
        }

        ResetBtn.gameObject.SetActive(false);

        RenlatiaLife.ResetGame();
        RenlatiaLife.GoToStory();
    }
    
    public void DisableBuy10Btn()
    {
        Buy10Btn.gameObject.SetActive(false);
    }

    public void EnableBuy10Btn()
    {
        Buy10Btn.gameObject.SetActive(true);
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
