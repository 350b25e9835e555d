/*
 * Moving golem driven by outside calls. StartMove takes the motion vector from GolemDirection and
 * sets the animator to Move; StopMove zeroes it and sets Stop. Each physics step moves
 * GolemObject, not this object, unless the controller is paused. While paused, the animator is
 * disabled, so the animation freezes too.
 */
using UnityEngine;

public class SwampGolemLogic : MonoBehaviour
{
    // animator
    public Animator Anim = null;
    
    // object
    public GameObject GolemObject = null;

    public float Speed = 3.0f;
    /// <summary>
    /// x maps to world X and y to world Z; the vector's length scales the speed.
    /// </summary>
    public Vector2 GolemDirection = Vector2.right;
    private Vector2 _direction = Vector2.zero;

    private LevelContoller _controller = null;

    void Start()
    {
        if (_controller == null) {
            GameObject controllerObject = GameObject.FindGameObjectWithTag("LevelController");
            _controller = controllerObject.GetComponent<LevelContoller>();
        }
    }
    
    public void StartMove()
    {
        _direction = GolemDirection;
        Anim.SetBool("Move", true);
        Anim.SetBool("Stop", false);
    }
    
    public void StopMove()
    {
        _direction = Vector2.zero;
        Anim.SetBool("Move", false);
        Anim.SetBool("Stop", true);
    }

    private void DoMove()
    {
        if (_direction != Vector2.zero) {
            Vector3 pos = GolemObject.gameObject.transform.localPosition;
            if (_direction.y < 0.0f || _direction.y > 0.0f) {
                // Inside FixedUpdate, Time.deltaTime is the fixed step, so Speed 3 at 0.02 s moves
                // 0.06 units per step.
                pos.z += _direction.y * Speed * Time.deltaTime;
            }
            
            if (_direction.x < 0.0f || _direction.x > 0.0f) {
                pos.x += _direction.x * Speed * Time.deltaTime;
            }
            GolemObject.gameObject.transform.localPosition = pos;
        }
    }
    
    private void DoUpdate()
    {
        if (_controller.IsGameOnPause()) {
            Anim.enabled = false;
            return;
        }
        
        Anim.enabled = true;
        DoMove();
    }

    void FixedUpdate()
    {
        DoUpdate();
    }
}
