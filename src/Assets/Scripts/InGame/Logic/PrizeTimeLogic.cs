/*
 * Time-prize pickup. The first hero to enter its trigger passes AddTime to the level controller
 * and starts the Float animation. The object is not destroyed here, so only the collected flag
 * blocks repeat awards.
 */
using UnityEngine;

/// <summary>
/// Plain holder pairing a float with a DoorLogic reference; it has no behaviour of its own.
/// </summary>
public class GroundButtonData
{
    public float Times;
    public DoorLogic DoorRef;
}

public class PrizeTimeLogic : MonoBehaviour
{
    // animator
    public Animator Anim = null;

    // type
    public PrizeTimes AddTime = PrizeTimes.Second5;

    private LevelContoller _controller = null;

    private bool _isCollected = false;

    void Start()
    {
        if (_controller == null) {
            GameObject controllerObject = GameObject.FindGameObjectWithTag("LevelController");
            _controller = controllerObject.GetComponent<LevelContoller>();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (_isCollected) {
            return;
        }
        
        HeroMan hero = other.gameObject.GetComponent<HeroMan>();
        if (hero == null) {
            return;
        }

        _isCollected = true;
        _controller.OnPrizeTimeCollected(AddTime);

        // collected anim
        Anim.SetTrigger("Float");
    }
}
