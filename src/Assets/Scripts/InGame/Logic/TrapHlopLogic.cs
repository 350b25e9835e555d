/*
 * Periodic trap. After an initial TimeStartOffset delay it counts TimeToHlop seconds, then fires
 * the Fire animation and sound and stays deadly for 0.7 s before counting again. A hero entering
 * the trigger during that window reports a death with code 3. A controller pause freezes the
 * animator and every timer.
 */
using UnityEngine;

public class TrapHlopLogic : MonoBehaviour
{
    public Animator Anim = null;

    public float TimeStartOffset = 1.0f;
    public float TimeToHlop = 3.0f;
    
    // reset to idle pose anim
    private const float _timeToReset = 0.7f;

    private LevelContoller _controller = null;

    private float _timer = 0.0f;
    private float _resetTimer = 0.0f;
    private bool _hlopped = false;
    private bool _isOnStarting = true;

    void Start()
    {
        if (_controller == null) {
            GameObject controllerObject = GameObject.FindGameObjectWithTag("LevelController");
            _controller = controllerObject.GetComponent<LevelContoller>();
        }
    }
    
    void OnTriggerEnter(Collider other)
    {
        if (!_hlopped) {
            return;
        }
        
        HeroMan hero = other.gameObject.GetComponent<HeroMan>();
        if (hero == null) {
            return;
        }

        _controller.OnHeroDie(3);
    }
    
    void Update()
    {
        if (_controller.IsGameOnPause()) {
            Anim.enabled = false;
            return;
        }
        Anim.enabled = true;

        if (_isOnStarting) {
            // Counts down the public field itself, so the inspector value is used up.
            TimeStartOffset -= Time.deltaTime;
            if (TimeStartOffset <= 0.0f) {
                _isOnStarting = false;
            }
            return;
        }

        if (_hlopped) {
            _resetTimer += Time.deltaTime;
            if (_resetTimer >= _timeToReset) {
                _resetTimer = 0.0f;
                _hlopped = false;
            }
        }
        else {
            _timer += Time.deltaTime;
            // With the defaults, the first snap comes at about 4 s (1 s offset plus 3 s), then
            // every 3.7 s. Overshoot is dropped when the timer resets to zero.
            if (_timer >= TimeToHlop) {
                _timer = 0.0f;
                _hlopped = true;
                
                Anim.SetTrigger("Fire");
                
                _controller.SoundTrapHlop();
            }
        }
    }
}
