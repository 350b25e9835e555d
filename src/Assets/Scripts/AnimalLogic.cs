/*
 * Each frame, freezes this object's Animator while the level controller reports a pause and turns
 * it back on once play resumes. On start it finds the controller by tag and sets the animator's
 * OffsetVal to a random float.
 */
using UnityEngine;

public class AnimalLogic : MonoBehaviour
{
    public Animator Anim;

    private LevelContoller _controller;

    // Use this for initialization
    void Start()
    {
        if (_controller == null) {
            // The scene needs an object tagged LevelController; if none is found, contrObj is null
            // and the GetComponent call throws.
            var contrObj = GameObject.FindGameObjectWithTag("LevelController");
            _controller = contrObj.GetComponent<LevelContoller>();
        }
        
        Anim.SetFloat("OffsetVal", Random.Range(0, 1f));
    }

    // Update is called once per frame
    void Update()
    {
        if (_controller.IsGameOnPause())
        {
            Anim.enabled = false;
            return;
        }

        if (!Anim.enabled)
        {
            Anim.enabled = true;
        }
    }
}
