/*
 * One message board in a task dialog, showing a character's name, portrait and line and firing its
 * Show, Hide and HideEnd animator triggers. PreInit must run first with the owning
 * ActionTaskDialogUI, because each On... method forwards to that parent. The increase and decrease
 * calls let the parent count running animations.
 */
using UnityEngine;
using UnityEngine.UI;

public class ActionTaskDialogMsgBoardUI : MonoBehaviour
{
    public Image PicImg;
    public Text Message;
    public Text PercName;
    public Animator Anim;
    private ActionTaskDialogUI _parentPanel;


    public void PreInit(ActionTaskDialogUI parentPanel)
    {
        _parentPanel = parentPanel;
    }

    public void Init(string percName, string msg, Sprite percSprite)
    {
        PercName.text = percName;
        Message.text = msg;
        PicImg.sprite = percSprite;
    }

    public void DialogShow()
    {
        Anim.SetTrigger("Show");
    }

    public void DialogFloat()
    {
        Anim.SetTrigger("Hide");
    }

    public void DialogFloatEnd()
    {
        Anim.SetTrigger("HideEnd");
    }

    public void DialogJustHide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the board and also reports one fewer running animation to the parent. DialogJustHide
    /// hides without reporting anything.
    /// </summary>
    public void DialogHide()
    {
        DialogJustHide();
        OnDecreaseAnimationCount();
    }

    public void OnDialogEnd()
    {
        _parentPanel.OnDialogEnd();
    }

    public void OnDialogCanInteraction()
    {
        _parentPanel.OnDialogCanInteraction();
    }

    public void OnIncreaseAnimationCount()
    {
        _parentPanel.OnIncreaseAnimationCount();
    }

    public void OnDecreaseAnimationCount()
    {
        _parentPanel.OnDecreaseAnimationCount();
    }
}
