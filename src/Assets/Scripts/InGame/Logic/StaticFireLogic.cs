/*
 * Fire hazard. The first hero to enter the trigger plays the Fire animation and reports a death
 * with code 3 to the level controller found by tag. The collected flag stops later entries from
 * reporting again.
 */
using UnityEngine;

public class StaticFireLogic : MonoBehaviour
{
    // animator
    public Animator Anim = null;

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
        
        // collected anim
        Anim.SetTrigger("Fire");
        
        _controller.OnHeroDie(3);
    }
}
