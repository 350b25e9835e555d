/*
 * One-shot tutorial trigger. The first hero to enter asks the level controller, found by tag in
 * Start, to show panel TutorialNum; other colliders and later entries are ignored.
 */
using UnityEngine;

public class TutorialPointLogic : MonoBehaviour
{
    private LevelContoller _controller = null;

    public int TutorialNum;

    private bool _activated = false;
    
    void Start()
    {
        if (_controller == null) {
            GameObject controllerObject = GameObject.FindGameObjectWithTag("LevelController");
            _controller = controllerObject.GetComponent<LevelContoller>();
        }
    }
    
    void OnTriggerEnter(Collider other)
    {
        if (_activated) {
            return;
        }
        
        // only hero can use it
        HeroMan hero = other.gameObject.GetComponent<HeroMan>();
        if (hero != null) {
            _activated = true;
            OnTutorial();
        }
    }
    
    void OnTutorial()
    {
        _controller.ShowTutorialPanel(TutorialNum);
    }
}
