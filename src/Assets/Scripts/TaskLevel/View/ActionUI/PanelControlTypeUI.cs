/*
 * Settings panel for choosing between dynamic and stopper run controls, shown as two toggles where
 * only one is on at a time. Init sets the localized title and descriptions and checks the toggle
 * that matches RenlatiaLife.ControlType. SetCheck1On and SetCheck2On flip both toggles and store
 * the new type through RenlatiaLife.SetControls. Show and Hide switch the panel and its substrate
 * together, and IsShowed guards both.
 */
using UnityEngine;
using UnityEngine.UI;
using IxradexFramework;

public class PanelControlTypeUI : MonoBehaviour
{
    public SubstrateUI Substrate;
    public Text TitleBackTxt;
    public Text TitleTxt;

    public Text Desc1Txt;
    public ToggleImageButtonUI Check1Btn;

    public Text Desc2Txt;
    public ToggleImageButtonUI Check2Btn;

    private LevelContoller _controller;

    public bool IsShowed { get; set; }

    void Start()
    {
    }

    public void Init(LevelContoller controller)
    {
        _controller = controller;

        // Any language other than English gets the Russian text, and the same holds for both
        // descriptions below.
        var title = RenlatiaLife.Language == GameLanguages.English ? "Controls" : "Управление";

        this.TitleBackTxt.text = title;
        this.TitleTxt.text = title;

        var descr1 = RenlatiaLife.Language == GameLanguages.English ? "Dynamic control.\nThe character runs without stopping.\nFirst of all, specify the direction of the run with the swipe, and at the first opportunity he will turn." : "Динамичное управление.\nПерсонаж бежит не останавлияваясь.\nЗаранее укажите свайпом направление бега, и при первой возможности он туда свернет.";
        this.Desc1Txt.text = descr1;
        var descr2 = RenlatiaLife.Language == GameLanguages.English ? "Manual control.\nThe character stops at each intersection. Specify the direction of the run, and he will run there." : "Ручное управление.\nПерсонаж останавливается на каждом перекрестке.Укажите свайпом направление бега, и он туда побежит.";
        this.Desc2Txt.text = descr2;

        this.Check1Btn.UpdateLanguage();
        this.Check2Btn.UpdateLanguage();

        this.Check1Btn.SetValue(RenlatiaLife.ControlType == RenlatiaLife.ControlTypes.Dynamic);
        this.Check2Btn.SetValue(RenlatiaLife.ControlType == RenlatiaLife.ControlTypes.Stopper);

    }



    /// <summary>
    /// Closes the panel only if it is open. In that case it unpauses through the controller, hides
    /// the panel and returns true. It returns false when the panel is already closed.
    /// </summary>
    public bool TryCloseAnyPanel()
    {
        if (IsShowed)
        {
            _controller.JustPauseOff();
            Hide();
            return true;
        }
        return false;
    }

    public void ClosePanel()
    {

        // Closing is left to the controller instead of calling Hide directly, unlike
        // TryCloseAnyPanel.
        _controller.HideControlTypePanel();
    }

    public void SetCheck1On()
    {
        // Returns early when this option is already on, so selecting it again does not call
        // SetControls a second time.
        if (Check1Btn.IsOn()) return;
        Check1Btn.SetValue(true);
        Check2Btn.SetValue(false);
        RenlatiaLife.SetControls(RenlatiaLife.ControlTypes.Dynamic);
    }

    public void SetCheck2On()
    {
        if (Check2Btn.IsOn()) return;
        Check2Btn.SetValue(true);
        Check1Btn.SetValue(false);
        RenlatiaLife.SetControls(RenlatiaLife.ControlTypes.Stopper);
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

}
