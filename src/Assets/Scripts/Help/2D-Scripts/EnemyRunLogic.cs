/*
 * Moves an enemy in the x/z plane through a repeating list of directions. Start finds the
 * controller, takes the first entry of Directions and starts running. Each CheckpointRun call then
 * advances to the next entry, wrapping back to the start, and re-checks movement against the flags
 * set by SetMightMoveDir. FixedUpdate moves the enemy by direction × Speed × deltaTime and eases
 * its y rotation toward a target angle. While the game is paused, it freezes the animator instead.
 * When a hero collides with it, either the enemy dies (IsLoser is set and the hero type equals
 * HeroForBow) or the controller is told that the hero died.
 */
using System;
using IxradexFramework.Helpers;
using UnityEngine;

public class EnemyRunLogic : MonoBehaviour , IEntityRunning {

    public Animator Anim;

	public float Speed = 3;
	public bool IsGroundTap = true;

	/// <summary>
	/// The x component moves local x and the y component moves local z (see DoMove). The zero
	/// vector means standing still.
	/// </summary>
	private Vector2 _direction = Vector2.zero;
	private bool _canMoveUp = true;
	private bool _canMoveRight = true;
	private bool _canMoveDown = true;
	private bool _canMoveLeft = true;

	public bool IsStoppped;
	public bool IsLoser;
	public UserStateData.HeroTypes HeroForBow;
	private bool IsDie;

	private HeroMoveDirection MoveDirection;

	Vector3 _rotAxis = new Vector3(0, 1, 0);
	float _rotUp = 270;
	float _rotDown = 90;
	float _rotLeft = 180;

	/// <summary>
	/// Up is (-1,0), which is -x, and Right is (0,1), which is +z. These pair with the y-axis
	/// angles Up 270, Down 90, Left 180 and Right 0.
	/// </summary>
	Vector2 _dirU = new Vector2 (-1, 0);
	Vector2 _dirR = new Vector2 (0, 1);
	Vector2 _dirD = new Vector2 (1, 0);
	Vector2 _dirL = new Vector2 (0, -1);

	float _rotDist = 10;
	Quaternion _destRot = Quaternion.identity;
	Vector3 _targetRot = Vector3.zero;

	/// <summary>
	/// This is the Slerp fraction used on each fixed step, so 0.4 covers 40% of the remaining angle
	/// per step.
	/// </summary>
	float _rotateSpeed = 0.4f;

	Vector2 _directionDie = Vector2.zero;
	float _speedDie = 3;
	float _timeToDie;
	float _timeToDieTotal = 0.6f;

	Quaternion _heroRot = Quaternion.identity;

	public HeroMoveDirection[] Directions;
	private int _totalDirs;
	private int _currDir;

	private LevelContoller _controller;

	// Use this for initialization
	void Start () {

		if (_controller == null) {
			GameObject gameController = GameObject.FindGameObjectWithTag("LevelController");
			_controller = gameController.GetComponent<LevelContoller> ();
		}

		_currDir = 0;
		// Directions needs at least one entry; with an empty array, indexing in NextDirection
		// throws.
		_totalDirs = Directions.Length;
		NextDirection ();

		// The current position is passed as the stop position, so the snap in CorrectPosition
		// leaves the enemy where it is.
		DoRunByDirection (gameObject.transform.localPosition);
	}

    void AnimRun() {
    }
	void AnimStop() {
        Anim.SetBool("Running", false);
		Anim.SetBool("Stay", true);
    }
	void AnimDie(int numAnimDie) {
		Anim.SetBool ("Running", false);
		Anim.SetBool ("Die" + numAnimDie, true);
    }

	void StopRun() {
		AnimStop ();

		_direction = Vector2.zero;
		// Resetting to Idle lets the next RunTo* call pass its same-direction guard.
		_lastMoveDir = HeroMoveDirection.Idle;
	}

	/// <summary>
	/// This is the direction currently being run. RunTo* return early when it already equals
	/// MoveDirection, so repeating a direction leaves the movement and the target angle unchanged.
	/// </summary>
	HeroMoveDirection _lastMoveDir;

	void RunToUp() {
		if (_lastMoveDir == MoveDirection) { return; }

		_direction = _dirU;
		_lastMoveDir = MoveDirection;
		AnimRun ();

		// Only the target angle is set here; DoRotateDo turns toward it over the following steps.
		_destRot = Quaternion.AngleAxis (_rotUp, _rotAxis);
	}
	float _rotRight = 0;
	void RunToRight() {
		if (_lastMoveDir == MoveDirection) { return; }

		_direction = _dirR;
		_lastMoveDir = MoveDirection;
		AnimRun ();

		_destRot = Quaternion.AngleAxis (_rotRight, _rotAxis);
	}
	void RunToDown() {
		if (_lastMoveDir == MoveDirection) { return; }

		_direction = _dirD;
		_lastMoveDir = MoveDirection;
		AnimRun ();

		_destRot = Quaternion.AngleAxis (_rotDown, _rotAxis);
	}
	void RunToLeft() {
		if (_lastMoveDir == MoveDirection) { return; }

		_direction = _dirL;
		_lastMoveDir = MoveDirection;
		AnimRun ();

		_destRot = Quaternion.AngleAxis (_rotLeft, _rotAxis);
	}
		
	void DoRotation (Vector2 lastDir, Vector2 currDir) {
		float curRot = 0;
		if (lastDir == _dirU) { curRot = _rotUp; }
		else if (lastDir == _dirR) { curRot = _rotRight; }
		else if (lastDir == _dirD) { curRot = _rotDown; }
		else if (lastDir == _dirL) { curRot = _rotLeft; }

		float destRot = 0;
		if (currDir == _dirU) { destRot = _rotUp; }
		else if (currDir == _dirR) { destRot = _rotRight; }
		else if (currDir == _dirD) { destRot = _rotDown; }
		else if (currDir == _dirL) { destRot = _rotLeft; }

		gameObject.transform.localRotation = Quaternion.AngleAxis(destRot, _rotAxis);
	}

	void DoRotateDo () {
		Quaternion curRot = transform.rotation;
		Quaternion nRot = Quaternion.Slerp(curRot, _destRot, _rotateSpeed);

		// Only the y angle comes from the slerped rotation; the current x and z angles are kept.
		transform.eulerAngles = new Vector3(curRot.eulerAngles.x, nRot.eulerAngles.y, curRot.eulerAngles.z);
	}

	void CorrectPosition(Vector3 pos) {
		// Snaps x and z to the checkpoint position and keeps the height, which removes drift built
		// up by the deltaTime steps.
		gameObject.transform.localPosition = new Vector3 (pos.x, gameObject.transform.localPosition.y, pos.z);
	}

	public void SetMightMoveDir( bool up, bool right, bool down, bool left ) {
		_canMoveUp = up;
		_canMoveRight = right;
		_canMoveDown = down;
		_canMoveLeft = left;
	}

	public void CheckpointRun(Vector3 pos) {
		NextDirection();
		DoRunByDirection (pos);
	}

	void NextDirection () {
		// With 3 entries and _currDir = 2, this reads index 2, _currDir becomes 3, and it wraps to
		// 0.
		MoveDirection = Directions [_currDir];

		_currDir++;
		if (_currDir >= _totalDirs) {
			_currDir = 0;
		}
	}


	/// <summary>
	/// An Idle entry always stops the enemy. Otherwise onlyInvers selects one of two rule sets,
	/// described below.
	/// </summary>
	void DoRunByDirection(Vector3 stopPos, bool onlyInvers = false) {
		if (MoveDirection == HeroMoveDirection.Idle) {
			StopRun();
			return;
		}

		if (!onlyInvers) {
			// If the requested direction is allowed, the enemy turns and snaps to the stop
			// position.
			if (MoveDirection == HeroMoveDirection.Right && _canMoveRight) { RunToRight(); CorrectPosition (stopPos); return; }
			else if (MoveDirection == HeroMoveDirection.Left && _canMoveLeft) { RunToLeft(); CorrectPosition (stopPos); return; }
			else if (MoveDirection == HeroMoveDirection.Up && _canMoveUp) { RunToUp(); CorrectPosition (stopPos); return; }
			else if (MoveDirection == HeroMoveDirection.Down && _canMoveDown) { RunToDown(); CorrectPosition (stopPos); return; }
			else {
				// If the requested direction is blocked but the current one is still allowed, the
				// enemy keeps running without snapping. If neither is allowed, it falls through to
				// stop and snap.
				if (_lastMoveDir == HeroMoveDirection.Right && _canMoveRight) { return; }
				else if (_lastMoveDir == HeroMoveDirection.Left && _canMoveLeft) { return; }
				else if (_lastMoveDir == HeroMoveDirection.Up && _canMoveUp) { return; }
				else if (_lastMoveDir == HeroMoveDirection.Down && _canMoveDown) {
					return;
				}
			}
			StopRun();
			CorrectPosition (stopPos);
		} else {
			// When onlyInvers is set, an idle enemy starts in the requested direction only if it
			// is allowed. A running enemy changes only for an exact reversal, and no snapping
			// happens.
			if (_lastMoveDir == HeroMoveDirection.Idle) {
				if (MoveDirection == HeroMoveDirection.Right) {
					if (_canMoveRight) {
						RunToRight ();
					}
				} else if (MoveDirection == HeroMoveDirection.Left) {
					if (_canMoveLeft) {
						RunToLeft ();
					}
				} else if (MoveDirection == HeroMoveDirection.Up) {
					if (_canMoveUp) {
						RunToUp ();
					}
				} else if (MoveDirection == HeroMoveDirection.Down) {
					if (_canMoveDown) {
						RunToDown ();
					}
				}
			} else {
				if (_lastMoveDir == HeroMoveDirection.Right && MoveDirection == HeroMoveDirection.Left) {
					RunToLeft ();
				} else if (_lastMoveDir == HeroMoveDirection.Left && MoveDirection == HeroMoveDirection.Right) {
					RunToRight ();
				} else if (_lastMoveDir == HeroMoveDirection.Up && MoveDirection == HeroMoveDirection.Down) {
					RunToDown ();
				} else if (_lastMoveDir == HeroMoveDirection.Down && MoveDirection == HeroMoveDirection.Up) {
					RunToUp ();
				}
			}
			
		}
	}

	void DoMove()
	{
        if (IsStoppped) { return; }

	    if (_direction != Vector2.zero) {
	        Vector3 curPos = gameObject.transform.localPosition;

	        if (_direction.y < 0 || _direction.y > 0) {
	            // The y component of _direction drives world depth (z).
	            curPos.z += _direction.y * Speed * Time.deltaTime;
	        }
	        if (_direction.x < 0 || _direction.x > 0) {
	            curPos.x += _direction.x * Speed * Time.deltaTime;
	        }

	        gameObject.transform.localPosition = curPos;
	    }
	}

	void DoDieMove() {
		
	}

	void Die () {
		_controller.SoundBugBowed();

		StopRun ();
		_timeToDie = 0;
		// The die animation number comes from MathHelpers.Random. It becomes 3 when the enemy's
		// rotation matches the hero rotation recorded on collision; Unity's Quaternion == compares
		// approximately.
		int numAnimDie = MathHelpers.Random (1, 2);

		Quaternion rot = gameObject.transform.rotation;

		if (rot == _heroRot) {
			numAnimDie = 3;
		}

		AnimDie (numAnimDie);

		// Once IsDie is set, further collisions are ignored and FixedUpdate runs DoDieMove instead
		// of DoMove.
		IsDie = true;
	}

	public void OnCollisionEnter(Collision collision) {
		if (IsDie) {
			return;
		}
		
		HeroMan hero = collision.collider.gameObject.GetComponent<HeroMan> ();
		if (hero == null) {
			return;
		}

		// Only the matching hero type defeats an IsLoser enemy. Any other hero contact is reported
		// through OnHeroDie(2).
		if (IsLoser && hero.HeroNum == HeroForBow) {
			_heroRot = hero.HeroRotQuaternion();
			hero.AnimationBowBug();
			Die();
		} else {
			_controller.OnHeroDie(2);
		}
	}

	void DoUpdate () {

		// While the game is paused, the animator is disabled and nothing moves or turns.
		if (_controller.IsGameOnPause()) { Anim.enabled = false; return; }
		Anim.enabled = true;

		if (IsDie) {
			DoDieMove ();
		} else {
			DoMove ();
		}

		DoRotateDo ();
	}

	void FixedUpdate() {
		DoUpdate();
	}
}
