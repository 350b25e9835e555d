using UnityEngine;

public class FiendLogic : MonoBehaviour {

	public Animator Anim;

	private LevelContoller _controller;

	// Use this for initialization
	void Start () {
		if (_controller == null) {
			GameObject gameController = GameObject.FindGameObjectWithTag("LevelController");
			_controller = gameController.GetComponent<LevelContoller> ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (_controller.IsGameOnPause()) { Anim.enabled = false; return; }
		Anim.enabled = true;
	}
}
