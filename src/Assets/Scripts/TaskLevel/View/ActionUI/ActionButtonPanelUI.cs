/*
 * Plays the arrival animations of the inventory and big-quest buttons and shows the alert marker
 * for a new big quest. Init must run before InventIncom or BigQuestIncom, because it fetches the
 * Animator components those calls trigger. The marker stays visible until HideAlertMarker is
 * called.
 */
using UnityEngine;
using UnityEngine.UI;
using IxradexFramework;


public class ActionButtonPanelUI : MonoBehaviour
{
    public GameObject InventoryBtn;
    public GameObject BigQuestsBtn;
    public GameObject AlertMarker;

    private LevelContoller _controller;

    private Animator _inventAnimator;
    private Animator _bigQuestAnimator;
    public bool IsShowed { get; set; }


    public void Init(LevelContoller controller)
    {
        _controller = controller;

        _inventAnimator = InventoryBtn.GetComponent<Animator>();
        _bigQuestAnimator = BigQuestsBtn.GetComponent<Animator>();
    }

    public void UpdateQuestButton(bool hasActiveQuest)
    {
    }

    public void InventIncom()
    {
        _inventAnimator.SetTrigger("Incoming");
    }

    public void BigQuestIncom()
    {
        _bigQuestAnimator.SetTrigger("Incoming");
        AlertMarker.gameObject.SetActive(true);
    }

    public void HideAlertMarker()
    {
        AlertMarker.gameObject.SetActive(false);
    }
}
