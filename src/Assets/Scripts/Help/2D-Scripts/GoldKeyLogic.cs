/*
 * On the first hero contact, marks the key as collected, notifies the controller found by tag and
 * plays "Float". _isCollected makes later contacts do nothing.
 */
using UnityEngine;

public class GoldKeyLogic : MonoBehaviour {

	public Animator Anim;

	private bool _isCollected;

	private LevelContoller _controller;

	// Use this for initialization
	void Start () {
		if (_controller == null) {
			GameObject gameController = GameObject.FindGameObjectWithTag("LevelController");
			_controller = gameController.GetComponent<LevelContoller> ();
		}
	}

	void OnTriggerEnter(Collider other) {
		if (_isCollected) { return; }

		HeroMan hero = other.gameObject.GetComponent<HeroMan>();
		if (hero == null) {
			return;
		}

		_isCollected = true;

		_controller.OnGoldKeyCollected();
		Anim.SetTrigger("Float");
	}
}
