/*
 * A tile that, while Active, reports a hero standing on it to the controller, along with its
 * position and allowed moves. Init must run first: it stores the controller and the child
 * Animator, randomizes "Offset", and hides the animator object when the changer is inactive. On
 * contact it closes one direction of a linked checkpoint, and the hero leaving reopens it.
 */
using System;
using UnityEngine;

public class HeroChangerLogic : MonoBehaviour {

	public bool Active = true;

	public bool CanMoveUp;
	public bool CanMoveRight;
	public bool CanMoveDown;
	public bool CanMoveLeft;

    public StopLogic CheckpointRef1;
	public LevelCheckpointDirection CheckpointDirClose;
	public bool DiactivatePoint;

	private Animator _anim;

	/// <summary>
	/// Cleared on contact and set again when a hero exits, so OnTriggerStay reports only once per
	/// visit, while OnTriggerEnter reports every time.
	/// </summary>
	private bool _onUpdateAccess = true;

	private LevelContoller _controller;

	public void Init(LevelContoller controller) {
		_controller = controller;

		_anim = gameObject.GetComponentInChildren<Animator> ();
        _anim.SetFloat("Offset", UnityEngine.Random.Range(0f, 1f));

		if (!Active) {
			_anim.enabled = false;
			_anim.gameObject.SetActive(false);
		}
	}

	public void ActivateChanger() {
		_anim.gameObject.SetActive(true);
        _anim.SetFloat("Offset", UnityEngine.Random.Range(0f, 1f));
		_anim.enabled = true;

		Active = true;
	}

    public void OpenDoor() {
        if (CheckpointRef1 != null) {
            CheckpointRef1.ChangeDirectionAccess(CheckpointDirClose, true);
            if (DiactivatePoint) {
                // The pairing is inverted: the checkpoint is deactivated while its direction is
                // open and reactivated while it is closed.
                CheckpointRef1.IsActive = false;
            }
        }
    }
    public void CloseDoor(){
		if (CheckpointRef1 != null) {
			CheckpointRef1.ChangeDirectionAccess(CheckpointDirClose, false);
			if (DiactivatePoint) {
                CheckpointRef1.IsActive = true;
			}
		}
    }

	void HeroOnChanger(UserStateData.HeroTypes heroNum) {

		TaskDialogHeroChanges changerTask = new TaskDialogHeroChanges();
		changerTask.HasChangePosition = true;
		changerTask.CanMoveDown = CanMoveDown;
		changerTask.CanMoveLeft = CanMoveLeft;
		changerTask.CanMoveUp = CanMoveUp;
		changerTask.CanMoveRight = CanMoveRight;
		// Holds local x and z, with z stored in the Vector2's y.
		changerTask.Position = new Vector2(gameObject.transform.localPosition.x, gameObject.transform.localPosition.z);

		_controller.OnHeroChangerStepped(changerTask, heroNum);

	}

	void OnTriggerEnter(Collider other) {
		OnTouchDo(other);
	}

	void OnTriggerStay(Collider other) {
		if (!_onUpdateAccess) {
			return;
		}
		OnTouchDo(other);
	}

	void OnTriggerExit(Collider other) {
		HeroMan hero = other.gameObject.GetComponent<HeroMan>();
		if (hero != null) {

			// The exit path does not check Active, so it reopens the checkpoint direction even on
			// an inactive changer.
			_onUpdateAccess = true;

			OpenDoor();

			return;
		}
	}

	void OnTouchDo(Collider collider) {
		if (!Active) { return; }

		HeroMan hero = collider.gameObject.GetComponent<HeroMan>();
		if (hero == null) {
			return;
		}

		CloseDoor();

		_onUpdateAccess = false;

		HeroOnChanger(hero.HeroNum);
	}
		
}
