/*
 * Task point on the level. Init stores the controller, active flag and highlight flag. When the
 * dot is active and the controller is updating, a hero entering or staying in the trigger is
 * reported through TaskSteppedIn with this dot's index. The hero must be standing, unless
 * CanReactionInHeroMove is set. After a report, stays are ignored until the hero exits.
 * Highlighting toggles the animator and both arrow objects.
 */
using UnityEngine;

public class TaskDotLogic : MonoBehaviour
{
    public int TaskIndexNum;
    
    public bool CanReactionInHeroMove;

    private LevelContoller _controller = null;
    
    private bool _isHightLighted = false;
    
    public Animator Anim = null;
    public GameObject ArrowModel = null;
    public GameObject ArrowShadow = null;

    public HeroLookDirectionOnDialog LookDirection = HeroLookDirectionOnDialog.None;

    public bool Active { get; private set; }

    private bool _onUpdateAccess = true;

    /// <summary>
    /// With isHightLight false, the arrow state is left as it is.
    /// </summary>
    public void Init(LevelContoller controller, bool isActive, bool isHightLight)
    {
        _controller = controller;

        Active = isActive;
        
        _isHightLighted = isHightLight;
        if (_isHightLighted) {
            SetHightLight(_isHightLighted);
        }
    }
    
    public void TaskSetEnable(bool enable)
    {
        Active = enable;
    }

    private void HeroStopOnThisTask()
    {
        _controller.TaskSteppedIn(TaskIndexNum, this);
    }

    public void SetHightLight(bool enable)
    {
        _isHightLighted = enable;
        HightLight(enable);
    }
    
    /// <summary>
    /// Re-shows the highlight only if it was requested through Init or SetHightLight, e.g. after
    /// HideHightLight hid it for a while.
    /// </summary>
    public void ShowHightLight()
    {
        if (!_isHightLighted) {
            return;
        }
        HightLight(true);
    }
    
    public void HideHightLight()
    {
        HightLight(false);
    }
    
    private void HightLight(bool enable)
    {
        // Turning the highlight on needs Active, so an inactive dot never shows arrows; turning it
        // off always applies.
        if (Active && enable) {
            Anim.enabled = enable;
            ArrowModel.SetActive(enable);
            ArrowShadow.SetActive(enable);
        }
        else if (!enable) {
            Anim.enabled = enable;
            ArrowModel.SetActive(enable);
            ArrowShadow.SetActive(enable);
        }
    }

    void OnTriggerEnter (Collider other) 
    {
        OnTouchDo(other);
    }
    
    void OnTriggerStay(Collider other)
    {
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
        
        // A moving hero is ignored unless CanReactionInHeroMove is set. _onUpdateAccess stays
        // true, so a later stay can still report once the hero stands.
        if (!hero.InStanding && !CanReactionInHeroMove) {
            return;
        }
        
        _onUpdateAccess = false;
        HeroStopOnThisTask();
    }
}
