/*
 * Rate-us popup: Init fills the title and description in Russian or English and updates the rate
 * button's language. Show and Hide toggle the popup with its backdrop and ignore repeated calls.
 * MapController.InitRatePanel decides when it appears, and IsShowed feeds the controller's Back
 * handling.
 */
using UnityEngine;
using UnityEngine.UI;
using IxradexFramework;

public class PanelRateUI : MonoBehaviour
{
    public SubstrateUI Substrate;

    public Text TitleBackText;
    public Text TitleText;
    public Text DescText;

    public ImageButtonUI RateBtn;

	public bool IsShowed { get; set; }

    public void Init()
    {
        string titleTxt = "Оцените нас";
        if (RenlatiaLife.Language == GameLanguages.English)
        {
            titleTxt = "Rate us";
        }

        TitleBackText.text = titleTxt;
        TitleText.text = titleTxt;

        // The \n puts the thanks on its own line in both languages.
        string descTxt = "Мы заметили, что игра Вас заинтересовала. Пожалуйста, если Вам не трудно, оцените игру в маркете.\nСпасибо!";
        if (RenlatiaLife.Language == GameLanguages.English)
        {
            descTxt = "We noticed that the game you are interested in. Please, rate the game in the Market.\nThank you!";
        }
        DescText.text = descTxt;
        RateBtn.UpdateLanguage();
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
