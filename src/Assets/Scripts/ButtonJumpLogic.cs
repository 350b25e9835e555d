/*
 * Pressure button that reacts when the hero, a rollstone, or an enemy whose IsGroundTap is set
 * touches its trigger. It then plays a click sound through the level controller, fires the Click
 * animation and turns up to three linked jumpers to their configured directions. OnTriggerEnter
 * always forwards to the touch check. OnTriggerStay forwards only while _onUpdateAccess is true,
 * and every touch check clears that flag.
 */
using UnityEngine;

public class ButtonJumpLogic : MonoBehaviour
{
    public JumperLogic Jumper1;
    public HeroMoveDirection Jumper1Dir;
    public JumperLogic Jumper2;
    public HeroMoveDirection Jumper2Dir;
    public JumperLogic Jumper3;
    public HeroMoveDirection Jumper3Dir;

    private bool _onUpdateAccess;

    public Animator Anim;

    private LevelContoller _controller;

    void Start()
    {
        if (_controller == null)
        {
            var contrObj = GameObject.FindGameObjectWithTag("LevelController");
            _controller = contrObj.GetComponent<LevelContoller>();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        OnTouchDo(other);
    }

    void OnTriggerStay(Collider other)
    {
        if (!_onUpdateAccess)
            return;

        OnTouchDo(other);
    }

    void OnTouchDo(Collider collider)
    {
        // The flag is cleared before the collider is inspected, so it is cleared even when the
        // collider matches none of the three kinds.
        _onUpdateAccess = false;

        var hero = collider.gameObject.GetComponent<HeroMan>();
        if (hero != null)
        {
            DoLogic();
            return;
        }

        var enemy = collider.gameObject.GetComponent<EnemyRunLogic>();
        if (enemy != null)
        {
            // An enemy counts only while IsGroundTap is true; otherwise the check falls through to
            // the rollstone test.
            if (enemy.IsGroundTap)
            {
                DoLogic();
                return;
            }
        }

        var rollstone = collider.gameObject.GetComponent<RollstoneLogic>();
        if (rollstone != null)
        {
            DoLogic();
            return;
        }
    }

    void DoLogic()
    {
        _controller.SoundButtonJumpClick();

        Anim.SetTrigger("Click");

        // Each jumper slot is optional and an empty one is skipped, so one button can drive one,
        // two or three jumpers.
        if (Jumper1 != null)
        {
            Jumper1.ChangeDirection(Jumper1Dir);
        }
        if (Jumper2 != null)
        {
            Jumper2.ChangeDirection(Jumper2Dir);
        }
        if (Jumper3 != null)
        {
            Jumper3.ChangeDirection(Jumper3Dir);
        }
    }
}
