/*
 * Pressed when a hero, a ground-tapping enemy or a rolling stone enters its trigger. Each press
 * plays the click animation and sound, then drives up to three doors in order.
 */
using UnityEngine;

public class GroundButtonLogic : MonoBehaviour {

	public DoorLogic Door1Ref;
	public float Door1Times;
	public bool Door1OnClose;

	public DoorLogic Door2Ref;
	public float Door2Times;
	public bool Door2OnClose;

	public DoorLogic Door3Ref;
	public float Door3Times;
	public bool Door3OnClose;

	public Animator Anim;

	private LevelContoller _controller;

	// Use this for initialization
	void Start () {
		if (_controller == null) {
			GameObject gameController = GameObject.FindGameObjectWithTag("LevelController");
			_controller = gameController.GetComponent<LevelContoller> ();
		}
	}

	/// <summary>
	/// Nothing latches the button, so every qualifying entry presses it again.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		HeroMan hero = other.gameObject.GetComponent<HeroMan>();
		if (hero != null) {
			TriggerOn();
			return;
		}

		EnemyRunLogic enemy = other.gameObject.GetComponent<EnemyRunLogic>();
		// Enemies press the button only when their IsGroundTap is set.
		if (enemy != null && enemy.IsGroundTap) {
			TriggerOn();
			return;
		}

		RollstoneLogic rollstoneLogic = other.gameObject.GetComponent<RollstoneLogic>();
		if (rollstoneLogic != null) {
			TriggerOn();
			return;
		}
	}

	void TriggerOn() {
        Anim.SetTrigger("Click");
		_controller.SoundGroundButtonClick1();

		if (Door1Ref != null) {
			// Depending on its OnClose flag, each door is either closed or opened with its own
			// Times value. Null door references are skipped.
			if (Door1OnClose) { 
				Door1Ref.CloseDoor();
			} else {
				Door1Ref.OpenDoor(Door1Times);
			}
		}

		if (Door2Ref != null) {
			if (Door2OnClose) { 
				Door2Ref.CloseDoor();
			} else {
				Door2Ref.OpenDoor(Door2Times);
			}
		}

		if (Door3Ref != null) {
			if (Door3OnClose) { 
				Door3Ref.CloseDoor();
			} else {
				Door3Ref.OpenDoor(Door3Times);
			}
		}
	}
}
