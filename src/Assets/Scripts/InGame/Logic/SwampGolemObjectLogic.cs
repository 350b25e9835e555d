/*
 * Collision body of the golem. Each new collision with a hero reports a death with code 2 to the
 * level controller found by tag; there is no guard, so every contact reports again.
 */
using UnityEngine;

public class SwampGolemObjectLogic : MonoBehaviour
{
    private LevelContoller _controller = null;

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
        
        _controller.OnHeroDie(2);
    }
}
