/*
 * One-shot trigger. The first hero to enter starts the linked golem; if the golem body arrives
 * first, it stops the golem instead. After either event, later entries are ignored.
 */
using UnityEngine;

public class SwampGolemTriggerLogic : MonoBehaviour
{
    public SwampGolemLogic GolemObject = null;

    private bool _isCollected = false;

    void OnTriggerEnter(Collider other)
    {
        if (_isCollected) {
            return;
        }
        
        HeroMan hero = other.gameObject.GetComponent<HeroMan>();
        if (hero != null) {
            _isCollected = true;
            GolemObject.StartMove();
            return;
        }

        SwampGolemObjectLogic golem = other.gameObject.GetComponent<SwampGolemObjectLogic>();
        if (golem != null) {
            _isCollected = true;
            GolemObject.StopMove();
            return;
        }
    }
}
