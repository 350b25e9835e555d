/*
 * Sign point on the level. Init stores the controller and active flag and picks the English or
 * Russian sprite. While the sign is active and the controller is updating, a hero entering or
 * staying in the trigger activates AnimObject to show it. A hero leaving drives the animator to
 * its Hide state. A flag stops OnTriggerStay from re-showing the sign until the hero exits.
 */
using UnityEngine;

using IxradexFramework;

public class SignDotLogic : MonoBehaviour
{
    public int SignIndexNum;
    
    public SpriteRenderer SpriteRender = null;
    public Sprite SpriteRu = null;
    public Sprite SpriteEn = null;
    public Sprite SpriteForCode = null;

    public GameObject AnimObject = null;
    public Animator Anim = null;

    public bool Active { get; private set; }

    private LevelContoller _controller = null;

    private bool _onUpdateAccess = true;

    public void Init(LevelContoller controller, bool isActive)
    {
        _controller = controller;

        Active = isActive;
        
        // Languages other than English and Russian leave the sprite as assigned in the scene.
        if (RenlatiaLife.Language == GameLanguages.English) {
            SpriteRender.sprite = SpriteEn;
        }
        else if (RenlatiaLife.Language == GameLanguages.Russian) {
            SpriteRender.sprite = SpriteRu;
        }
    }

    /// <summary>
    /// Replaces the localized sprite; a later Init would switch it back.
    /// </summary>
    public void ChangeForCode()
    {
        SpriteRender.sprite = SpriteForCode;
    }
    
    public void TaskSetEnable(bool enable)
    {
        Active = enable;
    }

    private void HeroStopOnThisTask()
    {
        SignShow();
    }
    
    private void SignShow()
    {
        AnimObject.gameObject.SetActive(true);
    }
    
    private void SignHide()
    {
        Anim.SetBool("Show", false);
        Anim.SetBool("Hide", true);
    }

    void OnTriggerEnter (Collider other) 
    {
        OnTouchDo(other);
    }
    
    void OnTriggerStay(Collider other)
    {
        // After one show, stays are ignored until OnTriggerExit clears the flag; OnTriggerEnter is
        // not gated by it.
        if (!_onUpdateAccess) {
            return;
        }

        OnTouchDo(other);
    }
    
    void OnTriggerExit(Collider other)
    {
        HeroMan hero = other.gameObject.GetComponent<HeroMan>();
        if (hero != null) {
            _onUpdateAccess = true;
            SignHide();
            return;
        }
    }

    void OnTouchDo(Collider collider)
    {
        if (!Active) {
            return;
        }
        
        if (_controller.IsGameNotUpdating()) {
            return;
        }
        
        HeroMan hero = collider.gameObject.GetComponent<HeroMan>();
        if (hero == null) {
            return;
        }
        
        _onUpdateAccess = false;
        HeroStopOnThisTask();
    }
}
