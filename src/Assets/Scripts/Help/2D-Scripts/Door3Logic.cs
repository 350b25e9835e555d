/*
 * Opens a door a single time and, on opening, changes up to two linked checkpoints. Each
 * checkpoint that is set gets its configured direction passed to ChangeDirectionAccess with a true
 * state, and it can also be deactivated. Start finds the level controller by its tag, and OpenDoor
 * later uses it to play the opening sound.
 */
using UnityEngine;

public class Door3Logic : MonoBehaviour {

	public bool IsOpen { get; set; }

	public StopLogic CheckpointRef1;
	public LevelCheckpointDirection Checkpoint1DirOpen;
	public bool DiactivatePoint1;

	public StopLogic CheckpointRef2;
	public LevelCheckpointDirection Checkpoint2DirOpen;
	public bool DiactivatePoint2;

	private bool Checkpoint1StateOpen = true;
	private bool Checkpoint2StateOpen = true;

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
	/// Returns the opposite of each of the four directions. Any other value falls back to Left.
	/// </summary>
	LevelCheckpointDirection GetInvertDirection(LevelCheckpointDirection dir) {
		if (dir == LevelCheckpointDirection.Right) { return LevelCheckpointDirection.Left; }
		else if (dir == LevelCheckpointDirection.Left) { return LevelCheckpointDirection.Right; }
		else if (dir == LevelCheckpointDirection.Up) { return LevelCheckpointDirection.Down; }
		else if (dir == LevelCheckpointDirection.Down) { return LevelCheckpointDirection.Up; }
		return LevelCheckpointDirection.Left;
	}

	public void OpenDoor(bool withAnimationAndSound) {

		// The IsOpen guard turns repeat calls into no-ops, so the animation trigger and the
		// checkpoint changes happen only once.
		if (IsOpen) { return; }
		IsOpen = true;

		// "Open" plays the animated opening with its sound. "JustOpen" puts the door straight into
		// the open state with no sound.
		if (withAnimationAndSound) {
			Anim.SetTrigger("Open");
		} else {
			Anim.SetTrigger("JustOpen");
		}

		if (withAnimationAndSound) {
			_controller.SoundDoor3Open1();
		}

		// A checkpoint reference left null is skipped.
		if (CheckpointRef1 != null) {
			CheckpointRef1.ChangeDirectionAccess(Checkpoint1DirOpen, Checkpoint1StateOpen);
			if (DiactivatePoint1) {
				CheckpointRef1.PointDeactivate();
			}
		}

		if (CheckpointRef2 != null) {
			CheckpointRef2.ChangeDirectionAccess(Checkpoint2DirOpen, Checkpoint2StateOpen);
			if (DiactivatePoint2) {
				CheckpointRef2.PointDeactivate();
			}
		}
	}



}
