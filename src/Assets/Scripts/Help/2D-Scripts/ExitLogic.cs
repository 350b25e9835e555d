/*
 * Stays inactive until Activate plays its "Active" trigger once. After that, any hero entering the
 * trigger calls the assigned Controller's exit handler.
 */
using UnityEngine;

public class ExitLogic : MonoBehaviour {

	public Animator Anim;
	public LevelContoller Controller;

	private bool _isActive;

	// Use this for initialization
	void Start () {
		
	}

	void OnTriggerEnter(Collider other) {
		if (!_isActive) { return; }

		HeroMan hero = other.gameObject.GetComponent<HeroMan>();
		if (hero != null) {
			TriggerOn();
			return;
		}
	}

	void TriggerOn() {
		Controller.OnHeroInExit();
	}

	public void Activate() {
		if (_isActive) { return; }

		_isActive = true;
		Anim.SetTrigger("Active");
	}
}
