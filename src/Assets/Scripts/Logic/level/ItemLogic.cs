/*
 * A pickup that, on first trigger contact with a HeroMan, reports its index and local position to
 * the controller set by Init and plays its float animation; JustHide marks it collected silently.
 */
using UnityEngine;

public class ItemLogic : MonoBehaviour {
    public int ItemIndex;
    public Animator Anim;
    public GameObject CubeObject;
    public GameObject QuadObject;

    private LevelContoller _controller;
    private bool _isCollected;

    public void Init(LevelContoller controller) {
        _controller = controller;
    }

    public void JustHide() {
        _isCollected = true;
        CubeObject.gameObject.SetActive(false);
        QuadObject.gameObject.SetActive(false);
        Anim.gameObject.SetActive(false);
    }

    private void OnTriggerEnter(Collider other) {
        if (_isCollected == true) return;
        var mover = other.gameObject.GetComponent<HeroMan>(); 
        if (mover == null) return;
        // Set before reporting so later trigger entries return early and the controller is told
        // only once.
        _isCollected = true;
        _controller.OnItemCollected(ItemIndex, gameObject.transform.localPosition);
        Anim.SetTrigger("Float");
    }
}
