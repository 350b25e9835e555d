/*
 * Shows the user's total money in two text fields and plays an Earn or Spend animator trigger with
 * a controller sound. Init must run first, because MoneyEarn and MoneySpend call the stored
 * controller.
 */
using UnityEngine;
using UnityEngine.UI;
using IxradexFramework;


public class ActionMoneyUI : MonoBehaviour
{
    public Text TimeTxt;
    public Text TimeBackTxt;

    public Animator Anim;

    private LevelContoller _controller;



    public void Init(LevelContoller controller)
    {
        _controller = controller;
    }


    public void UpdateMoney()
    {
        var money = RenlatiaLife.UserState.TotalMoney.ToString();
        TimeTxt.text = money;
        TimeBackTxt.text = money;
    }


    public void MoneyEarn()
    {
        Anim.SetTrigger("Earn");
        _controller.SoundMoneySpend();
    }

    public void MoneySpend()
    {
        Anim.SetTrigger("Spend");
        _controller.SoundMoneySpend();
    }
}
