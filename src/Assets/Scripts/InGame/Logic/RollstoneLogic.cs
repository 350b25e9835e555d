/*
 * Rolling stone hazard. SetDirection aligns it to one of four directions. Update then waits one
 * unpaused second, plays the roll-start sound, and moves the object along a grid axis each frame
 * while spinning RotObject about its X axis. Touching the hero reports a death with code 3 to the
 * level controller. After Stopped, it hides the shadow, and each frame it slows, sinks and shrinks
 * until the scheduled destroy. Nothing advances while the controller reports a pause.
 */
using UnityEngine;

public class RollstoneLogic : MonoBehaviour
{
    public GameObject RotObject = null;
    public GameObject ShadowObject = null;
    public ParticleSystem Particles = null;

    /// <summary>
    /// Units per second. In the destroy phase it drops by 45 per second but is clamped at 0.1, so
    /// the stone keeps creeping while it sinks; from 11 it reaches the floor after about 0.24 s.
    /// </summary>
    private float Speed = 11.0f;

    private HeroMoveDirection _dir;

    private LevelContoller _controller = null;
    
    private float _pauseTime = 0.0f;
    /// <summary>
    /// Delay in seconds, counted in _pauseTime, before the stone starts rolling.
    /// </summary>
    private float _pausePreStart = 1.0f;
    
    private bool _inGoing = false;
    
    private bool _onDestroy = false;

    //------------------------------
    
    private Vector2 _direction = Vector2.zero;
    /// <summary>
    /// Grid vectors where x maps to world X and y to world Z, so Up moves toward negative X and
    /// Right toward positive Z.
    /// </summary>
    private Vector2 _dirU = new Vector2(-1, 0);
    private Vector2 _dirR = new Vector2(0, 1);
    private Vector2 _dirD = new Vector2(1, 0);
    private Vector2 _dirL = new Vector2(0, -1);

    private Quaternion _destRot = Quaternion.identity;
    private Vector3 _targetRot = Vector3.zero;
    private float _rotateSpeed = 10.2f;

    private bool _lastFrameInPause = false;

    void Start()
    {
        if (_controller == null) {
            GameObject controllerObject = GameObject.FindGameObjectWithTag("LevelController");
            _controller = controllerObject.GetComponent<LevelContoller>();
        }
    }

    public void OnCollisionEnter(Collision collision)
    {
        HeroMan hero = collision.collider.gameObject.GetComponent<HeroMan>();
        if (hero == null) {
            return;
        }
        
        _controller.OnHeroDie(3);
    }
    
    public void Stopped()
    {
        // Repeated calls return here, so only the first one hides the shadow and schedules the
        // destroy.
        if (_onDestroy) {
            return;
        }

        _onDestroy = true;
        ShadowObject.SetActive(false);
        Destroy(gameObject, 2.0f);
    }

    private Quaternion GetRotation()
    {
        // Yaw about the Y axis: Right 0°, Down 90°, Left 180°, Up -90°, matching the movement
        // vectors; any other value keeps 0°.
        Quaternion rot = Quaternion.AngleAxis(0.0f, new Vector3(0, 1.0f, 0));
        
        if (_dir == HeroMoveDirection.Up) {
            rot = Quaternion.AngleAxis(-90.0f, new Vector3(0, 1.0f, 0));
        }
        if (_dir == HeroMoveDirection.Right) {
            rot = Quaternion.AngleAxis(0.0f, new Vector3(0, 1.0f, 0));
        }
        if (_dir == HeroMoveDirection.Down) {
            rot = Quaternion.AngleAxis(90.0f, new Vector3(0, 1.0f, 0));
        }
        if (_dir == HeroMoveDirection.Left) {
            rot = Quaternion.AngleAxis(180.0f, new Vector3(0, 1.0f, 0));
        }
        
        return rot;
    }
    
    public void SetDirection(HeroMoveDirection dir)
    {
        _dir = dir;
        gameObject.transform.localRotation = GetRotation();
        
        // A value outside these four cases leaves _direction at zero, so DoMove never moves the
        // stone.
        switch (_dir) {
        case HeroMoveDirection.Right: _direction = _dirR; break;
        case HeroMoveDirection.Down: _direction = _dirD; break;
        case HeroMoveDirection.Left: _direction = _dirL; break;
        case HeroMoveDirection.Up: _direction = _dirU; break;
        }
    }

    private void DoMove()
    {
        if (!_inGoing) {
            return;
        }
        
        if (_direction != Vector2.zero) {
            Vector3 pos = gameObject.transform.localPosition;
            // Each axis is applied only when non-zero and scaled by deltaTime; at Speed 11 and a
            // 0.02 s frame the stone advances 0.22 units.
            if (_direction.y < 0.0f || _direction.y > 0.0f) {
                pos.z += _direction.y * Speed * Time.deltaTime;
            }
            
            if (_direction.x < 0.0f || _direction.x > 0.0f) {
                pos.x += _direction.x * Speed * Time.deltaTime;
            }
            gameObject.transform.localPosition = pos;
        }
    }

    private void DoRotate()
    {
        if (!_inGoing) {
            return;
        }

        // A fixed 10.2 degrees per frame, not scaled by deltaTime, so the spin rate follows the
        // frame rate.
        RotObject.transform.Rotate(new Vector3(1, 0, 0), _rotateSpeed);
    }

    void Update()
    {
        if (_controller.IsGameOnPause()) {
            _lastFrameInPause = true;
            return;
        }
        if (_lastFrameInPause) {
            _lastFrameInPause = false;
        }

        if (_onDestroy) {
            Speed -= 45.0f * Time.deltaTime;
            Speed = Speed <= 0.1f ? 0.1f : Speed;
            
            Vector3 pos = gameObject.transform.localPosition;
            pos.y -= 6.0f * Time.deltaTime;
            gameObject.transform.localPosition = pos;
            
            // Uniform shrink driven by the X scale at 2 per second, clamped at zero; from 1 it
            // vanishes after 0.5 s.
            float scale = gameObject.transform.localScale.x;
            scale -= 2.0f * Time.deltaTime;
            scale = scale <= 0.0f ? 0.0f : scale;
            gameObject.transform.localScale = new Vector3(scale, scale, scale);
        }
        
        // The start delay counts only unpaused frames; once it passes, rolling begins and the
        // start sound plays once.
        if (!_inGoing) {
            _pauseTime += Time.deltaTime;
            if (_pauseTime >= _pausePreStart) {
                _inGoing = true;
                _controller.SoundRollStart();
            }
        }
        
        DoMove();
        DoRotate();
    }
}
