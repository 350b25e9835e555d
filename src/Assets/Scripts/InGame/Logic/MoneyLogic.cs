/*
 * Coin pickup. The first hero to enter its trigger reports the pickup to the level controller,
 * which Start finds by tag. It then plays the Float animation and removes its own object one
 * second later.
 */
using UnityEngine;

public class MoneyLogic : MonoBehaviour
{
    // animator
    public Animator Anim = null;
    
    private LevelContoller _controller = null;
    
    /// <summary>
    /// Set on the first hero contact, so later trigger events during the one-second destroy delay
    /// do nothing.
    /// </summary>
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
        _controller.OnMoneyCollected();

        const float destroyTime = 1.0f;
        
        // collected anim
        Anim.SetTrigger("Float");
        Destroy(gameObject, destroyTime);
    }
}
