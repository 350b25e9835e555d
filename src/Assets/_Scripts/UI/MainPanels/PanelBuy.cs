/*
 * Drives the purchase panel: a localized title and description, the buy and restore buttons, and a
 * log line for status messages. Each time the panel opens, Show clears the log and reactivates the
 * buttons. HideBuyBtn and ShowBuyBtn let callers deactivate and reactivate the buttons. The
 * restore button comes back only when _restoreBtnMustBe is set, and Init clears that flag.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using IxradexFramework;


public class PanelBuyUI : MonoBehaviour {

	public SubstrateUI Substrate;

	public ZePurchaser Purchaser;
	
	public UnityEngine.UI.Text TitleBackText;
	public UnityEngine.UI.Text TitleText;
	
	public ImageButtonUI BuyBtn;
	public ImageButtonUI RestoreBtn;
	
	public UnityEngine.UI.Text DescTxt;
	public UnityEngine.UI.Text LogTxt;

	/// <summary>
	/// When false, ShowBuyBtn activates BuyBtn but leaves RestoreBtn deactivated.
	/// </summary>
	private bool _restoreBtnMustBe;
	
	public bool IsShowed { get; set; }

    void Start () 
    {
		
	}

    public void Init()
    {
	    _restoreBtnMustBe = false;
    }

    /// <summary>
    /// Each button refreshes its own caption through UpdateLanguage. The title and description use
    /// a Russian default with an English override.
    /// </summary>
    public void OnUpdateLanguage()
    {
	    var title = "Покупка";
	    if (RenlatiaLife.Language == GameLanguages.English)
	    {
		    title = "Buy";
	    }
	    TitleBackText.text = title;
	    TitleText.text = title;
	    
	    BuyBtn.UpdateLanguage();
	    RestoreBtn.UpdateLanguage();

	    var desc = "покупка полной версии игры";
	    if (RenlatiaLife.Language == GameLanguages.English)
	    {
		    desc = "buy the full version of the game";
	    }
	    DescTxt.text = desc;
    }

    public void HideBuyBtn()
    {
	    BuyBtn.ButtonDeactive();
	    // Both buttons go inactive here, but ShowBuyBtn may bring back only BuyBtn, depending on
	    // _restoreBtnMustBe.
	    RestoreBtn.ButtonDeactive();
    }

    public void ShowBuyBtn()
    {
	    BuyBtn.ButtonActive();
	    if (_restoreBtnMustBe)
	    {
		    RestoreBtn.ButtonActive();
	    }
    }

    public void LogClear()
    {
	    // LogClear empties and hides the log object, while LogShow sets the text and makes it
	    // visible.
	    LogTxt.text = String.Empty;
	    LogTxt.gameObject.SetActive(false);
    }
    
    public void LogShow(string msg)
    {
	    LogTxt.text = msg;
	    LogTxt.gameObject.SetActive(true);
    }

    public void Show()
    {
        if (IsShowed)
        {
            return;
        }

        IsShowed = true;
	    
	    Substrate.Show();

	    // Clearing the log on each open keeps a message from an earlier visit from showing.
	    // ShowBuyBtn undoes any earlier HideBuyBtn.
	    LogClear();
	    ShowBuyBtn();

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
