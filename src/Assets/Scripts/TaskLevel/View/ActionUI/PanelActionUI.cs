/*
 * Coordinates the in-level action HUD. Init hands the level controller to the child widgets, then
 * fills the inventory and main-quest panels from saved quest state. Most other methods forward
 * calls to the child widgets. The class keeps a count of active main quests to switch the quest
 * button on or off. A _selfDisabled flag, together with the controller's pause, lets only one of
 * the quest or inventory dialogs open at a time. Update hides the prize-time labels after a fixed
 * delay.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using IxradexFramework;
using IxradexFramework.Helpers;



public class PanelActionUI : MonoBehaviour
{
	public ActionTimeUI Timer;
    public ActionArrowUI Arrows;
    public ActionTaskUI Tasks;
    public ActionMoneyUI Money;
    public ActionHeroChangeUI HeroChanger;
    public ActionButtonPanelUI ActionButtons;

    public ActionBigQuestPlaceUI BigQuestPlace;
    public ActionInventoryPlaceUI InventoryPlace;


    public ImageButtonUI ExitOpenTxt;
    public ImageButtonUI QuestComplTxt;
    public ImageButtonUI PrizeTime5Txt;
    public ImageButtonUI PrizeTime15Txt;
    public ImageButtonUI PrizeTime30Txt;

    public Sprite KeyCollectedSprite;
    public Image Key1Img;
    public Image Key2Img;
    public Image Key3Img;

    private LevelContoller _controller;

    /// <summary>
    /// Set together with the timer's visibility.
    /// </summary>
    private bool _timeOnGoing;

    /// <summary>
    /// Seconds since a prize-time label appeared; Update adds to it only while _timePrizeShowed is
    /// true.
    /// </summary>
    private float _timePrizeShow;
    private bool _timePrizeShowed;
    /// <summary>
    /// Starts from the saved count of shown quests and changes with BigQuestNew and
    /// BigQuestCompleted; it is only compared with zero.
    /// </summary>
    private int _totalActiveQuests = 0;
    
    /// <summary>
    /// True while the quest or inventory dialog is open; it stops either dialog from opening over
    /// the other.
    /// </summary>
    private bool _selfDisabled;

    /// <summary>
    /// How long, in seconds, a prize-time label stays visible.
    /// </summary>
    private float _totalTimePrizeShow = 1.1f;


    /// <summary>
    /// The child widgets receive the controller before InitInventory and InitBigQuests run, because
    /// those set up panels that also take it.
    /// </summary>
    public void Init(LevelContoller controller)
    {
        _controller = controller;
        Timer.Init(controller);
        Tasks.Init(controller);
        Money.Init(controller);
        HeroChanger.Init(controller);
        ActionButtons.Init(controller);

        this.InitInventory();

        this.InitBigQuests();


        this.ExitOpenTxt.UpdateLanguage();
        this.QuestComplTxt.UpdateLanguage();
    }

    public void UpdateTime(float time)
    {
        Timer.UpdateTime(time);
    }

    public void SetGoingTime(bool enable)
    {
        _timeOnGoing = enable;
        this.Timer.gameObject.SetActive(_timeOnGoing);
    }

    public void TouchMove(MoveDirection dir, bool taskPanelShowed)
    {
        Arrows.TouchMove(dir);
    }

    public void TaskActionShow(TaskModel taskModel) {
		Tasks.Show(taskModel);
    }

    public void TaskActionHide()
    {
        Tasks.Hide();
    }

    public void TaskActonDialogDo(TaskModel taskModel, UserStateData.HeroTypes heroType)
    {
        Tasks.TaskActonDialogDo(taskModel, heroType);
    }

    public void HeroChangingDo()
    {
        _controller.HeroChangeDo();
    }

    public void HeroChangerShow(UserStateData.HeroTypes heroType)
    {
        HeroChanger.Show(heroType);
    }

    public void HeroChangerHide()
    {
        HeroChanger.Hide();
    }

    /// <summary>
    /// Numbers 1 to 3 choose a key image; any other number does nothing.
    /// </summary>
    public void ShowGoldKey(int num)
    {

        if(num == 1)
        {
            CollectedKey(this.Key1Img);
        }
        else if(num == 2)
        {
            CollectedKey(this.Key2Img);
        }
        else if(num == 3)
        {
            CollectedKey(this.Key3Img);
        }
    }

    /// <summary>
    /// Needs an Animator on the image's object, which gets the Collect trigger after the sprite
    /// swap.
    /// </summary>
    private void CollectedKey(Image imgRef)
    {
        imgRef.sprite = KeyCollectedSprite;
        imgRef.GetComponent<Animator>().SetTrigger("Collect");
    }

    public void OnAllKeysCollected()
    {
        ExitOpenTxt.gameObject.SetActive(true);
    }

    public void OnAddTime(PrizeTimes addTime)
    {
		Timer.OnAddTime();
        // Restarting the elapsed time means a new prize keeps its label for the full delay.
        _timePrizeShow = 0;
        _timePrizeShowed = true;
        if (addTime == PrizeTimes.Second5)
        {
            PrizeTime5Txt.gameObject.SetActive(true);
        }
        else if (addTime == PrizeTimes.Second15)
        {
            PrizeTime15Txt.gameObject.SetActive(true);
        }
        else if (addTime == PrizeTimes.Second30)
        {
            PrizeTime30Txt.gameObject.SetActive(true);
        }
    }

    #region --- ИНВЕНТАРЬ

    private void InitInventory()
    {
        InventoryPlace.Init(_controller);
    }

    /// <summary>
    /// Внутриигровое Уведомление об получении нового вещи в инвентарь
    /// </summary>
    public void InventoryNew(int itemWorldNum, int itemIndex, UserStateData.HeroTypes heroType)
    {
        ActionButtons.InventIncom();
    }

    #endregion



    #region --- ГЛАВНЫЕ ЗАДАНИЯ

    /// <summary>
    /// The counter is set from the saved shown quests before UpdateBigQuestBtn, so the button
    /// matches saved state. The last completed quest is shown before the active ones.
    /// </summary>
    private void InitBigQuests()
    {
        BigQuestPlace.Init(_controller);

        var showedCompletedQuestNum = RenlatiaLife.UserQuests.GetLastCompletedNum();

        var qNums = new List<short>();
        RenlatiaLife.UserQuests.GetShowedNums(qNums);

        _totalActiveQuests = qNums.Count();

        UpdateBigQuestBtn();
        BigQuestPlace.ShowCompletedQuest(showedCompletedQuestNum);


        foreach (var qNum in qNums)
        {
            BigQuestPlace.ShowActiveQuest(qNum);
        }
    }


    /// <summary>
    /// Внутриигровое Уведомление о получении нового Главного Задания
    /// </summary>
    public void BigQuestNew(short bigQuestNum)
    {
        _totalActiveQuests += 1;
        BigQuestPlace.ShowActiveQuest(bigQuestNum);
        UpdateBigQuestBtn();

        ActionButtons.BigQuestIncom();
    }


    /// <summary>
    /// Внутриигровое Уведомление о выполнении Главного Задания
    /// </summary>
    public void BigQuestCompleted(short bigQuestNum)
    {
        // For example, two active quests become one and the button stays on; at zero it turns off.
        _totalActiveQuests -= 1;
        BigQuestPlace.ShowCompletedQuest(bigQuestNum);
        UpdateBigQuestBtn();

        this.QuestComplTxt.gameObject.SetActive(true);
    }

    public void BigQuestCompletedTextHide()
    {
        this.QuestComplTxt.gameObject.SetActive(false);
    }

    private void UpdateBigQuestBtn()
    {
        ActionButtons.UpdateQuestButton(_totalActiveQuests > 0);
    }

    #endregion




    public void ShowBigQuestDialog()
    {
        // Does nothing if another dialog holds the flag or the game is already paused.
        if (_selfDisabled || _controller.IsGameOnPause()) return;
        
        _selfDisabled = true;

        _controller.JustPauseOn();
        BigQuestPlace.Show();

        ActionButtons.HideAlertMarker();
    }

    public void HideBigQuestDialog()
    {

        // Clears the flag and resumes the game without checking whether the dialog was open.
        _selfDisabled = false;

        _controller.JustPauseOff();
        BigQuestPlace.Hide();

    }



    public void ShowInventoryDialog()
    {
        if (_selfDisabled || _controller.IsGameOnPause()) return;
        _selfDisabled = true;

        _controller.JustPauseOn();


        var heroType = _controller.GetCurrentHeroType();
        // The current hero's inventory is loaded before the panel is shown.
        InventoryPlace.InitInventOfHero(heroType);
        InventoryPlace.Show();
    }

    public void HideInventoryDialog()
    {

        _selfDisabled = false;

        _controller.JustPauseOff();
        InventoryPlace.Hide();
    }

    /// <summary>
    /// Closes the quest dialog first, otherwise the inventory. Returns true only if a panel was
    /// closed.
    /// </summary>
    public bool TryCloseAnyPanel()
    {
        if (BigQuestPlace.IsShowed)
        {
            HideBigQuestDialog();
            return true;
        }

        if (InventoryPlace.IsShowed)
        {
            HideInventoryDialog();
            return true;
        }
        
        return false;
    }


    void Update()
    {
        // Once the elapsed time reaches 1.1 seconds, all three labels are hidden and the timer
        // resets, whichever label was shown.
        if (this._timePrizeShowed)
        {
            this._timePrizeShow += Time.deltaTime;
            if (this._timePrizeShow >= this._totalTimePrizeShow)
            {
                this._timePrizeShowed = false;
                this._timePrizeShow = 0;
                this.PrizeTime5Txt.gameObject.SetActive(false);
                this.PrizeTime15Txt.gameObject.SetActive(false);
                this.PrizeTime30Txt.gameObject.SetActive(false);
            }
        }
    }

}
