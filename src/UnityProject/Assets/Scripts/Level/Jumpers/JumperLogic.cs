/*
 * Turns a jump pad toward its jump direction and, when the hero touches its trigger, launches the
 * hero that way from the pad's position. ChangeDirection starts a timed turn. Touches during that
 * turn are held back, and OnTriggerStay keeps retrying until the turn ends, so the hero is
 * launched only in the new direction.
 */
using UnityEngine;

public class JumperLogic : MonoBehaviour
{
	private bool IsActive = true;

	public HeroMoveDirection JumpDir;

	public Animator Anim;

	private bool _onUpdateAccess;

	private LevelContoller _controller;

	private void Start()
	{
		if (this._controller == null)
		{
			// The controller is looked up once by tag, and the object tagged LevelController must
			// carry a LevelContoller.
			GameObject go = GameObject.FindGameObjectWithTag("LevelController");
			this._controller = go.GetComponent<LevelContoller>();
		}
		// Starts at the final yaw for JumpDir, without a gradual turn.
		base.gameObject.transform.localRotation = this.GetRotation();
	}

	private Quaternion GetRotation()
	{
		// Uses the same yaw per direction as the hero's run methods: Up -90, Right 0, Down 90,
		// Left 180; Idle falls back to 0.
		Quaternion rot = Quaternion.AngleAxis(0.0f, new Vector3(0.0f, 1.0f, 0.0f));
		if (this.JumpDir == HeroMoveDirection.Up)
		{
			rot = Quaternion.AngleAxis(-90.0f, new Vector3(0.0f, 1.0f, 0.0f));
		}
		if (this.JumpDir == HeroMoveDirection.Right)
		{
			rot = Quaternion.AngleAxis(0.0f, new Vector3(0.0f, 1.0f, 0.0f));
		}
		if (this.JumpDir == HeroMoveDirection.Down)
		{
			rot = Quaternion.AngleAxis(90.0f, new Vector3(0.0f, 1.0f, 0.0f));
		}
		if (this.JumpDir == HeroMoveDirection.Left)
		{
			rot = Quaternion.AngleAxis(180.0f, new Vector3(0.0f, 1.0f, 0.0f));
		}
		return rot;
	}

	public void ChangeDirection(HeroMoveDirection dir)
	{
		if (dir == this.JumpDir)
		{
			return;
		}
		this.JumpDir = dir;
		this._destRot = this.GetRotation();
		this._rotateTime = 0f;
		// The turn plays over _rotateTimeTotal (0.8 s), counted in Update.
		this._inRotating = true;
	}

	private float _rotateTimeTotal = 0.8f;

	private Quaternion _destRot = Quaternion.identity;

	private Vector3 _targetRot = Vector3.zero;

	private float _rotateSpeed = 0.2f;

	private void DoRotateDo()
	{
		Quaternion fromRot = base.transform.rotation;
		// Each frame turns 20% of the remaining angle and keeps only the yaw.
		Quaternion toRotat = Quaternion.Slerp(fromRot, this._destRot, this._rotateSpeed);
		base.transform.eulerAngles = new Vector3(fromRot.eulerAngles.x, toRotat.eulerAngles.y, fromRot.eulerAngles.z);
	}

	private void OnTriggerEnter(Collider other)
	{
		this.OnTouchDo(other);
	}

	private void OnTriggerStay(Collider other)
	{
		// Stay events act only after a touch was held back during a turn, so a hero standing on
		// the pad is not relaunched on every physics step.
		if (!this._onUpdateAccess)
		{
			return;
		}
		this.OnTouchDo(other);
	}

	private void OnTouchDo(Collider collider)
	{
		this._onUpdateAccess = false;
		if (!this.IsActive)
		{
			return;
		}
		if (this._inRotating)
		{
			// Held back: the next stay event tries again.
			this._onUpdateAccess = true;
			return;
		}
		HeroMan hero = collider.gameObject.GetComponent<HeroMan>();
		if (hero != null)
		{
			this.Anim.SetTrigger("Jump");
			// The pad's local position becomes the hero's snap point, and the hero ignores the
			// call while it is already in a jump.
			hero.Jump(this.JumpDir, base.gameObject.transform.localPosition);
		}
	}

	private bool _inRotating;

	private float _rotateTime;

	private void Update()
	{
		if (this._controller.IsGameOnPause())
		{
			// Pausing freezes the animator and the turn timer.
			this.Anim.enabled = false;
			return;
		}
		this.Anim.enabled = true;
		if (this._inRotating)
		{
			this._rotateTime += Time.deltaTime;
			// Rotation is applied only while the timer runs; at 60 frames per second that is 48
			// steps of 20%.
			if (this._rotateTime >= this._rotateTimeTotal)
			{
				this._rotateTime = 0f;
				this._inRotating = false;
			}
			this.DoRotateDo();
		}
	}
}
