/*
 * Drives the player's hero along straight runs on the X/Z plane. It decides when to start, keep,
 * reverse or stop a run, then moves, turns and animates the model on each physics step. Player
 * input arrives through the DoRun methods and NextMove, which can only start a run from standing
 * or reverse the current run. Jumpers and checkpoints call Jump and CheckpointRun, which can turn
 * the hero into any allowed direction and snap it onto their position. The four _canMove flags
 * limit those choices, and every start or stop also updates sound, hints and camera tilt through
 * the controller given in Init.
 */
using UnityEngine;
using Stores;

public class HeroMan : MonoBehaviour, IEntityRunning
{
	/// <summary>
	/// Fixed height applied by SetPosition and FixPosition; CorrectPosition leaves the height
	/// alone.
	/// </summary>
	private const float HeroVertPos = -1.5f;

	public float Speed = 12f;

	/// <summary>
	/// Current unit step on the ground plane: its x is added to world x and its y to world z, and
	/// zero means standing.
	/// </summary>
	private Vector2 _direction = Vector2.zero;

	public Animator Anim;

	public HeroMoveDirection MoveDirection;

	public UserStateData.HeroTypes HeroNum;

	private HeroMoveDirection _lookDir = HeroMoveDirection.Right;

	/// <summary>
	/// False from a jump until the next run method or StopRun; while it is false, DoRunByDirection
	/// may carry on or stop the run, and InJump stays true.
	/// </summary>
	private bool _postJumpLanded = true;

	private bool _canMoveUp;

	private bool _canMoveRight;

	private bool _canMoveDown;

	private bool _canMoveLeft;

	private LevelContoller _controller;

	private bool _inJump;

	private float _jumpTime;

	/// <summary>
	/// Seconds that _inJump stays set, counted in DoUpdate.
	/// </summary>
	private float _jumpTotalTime = 0.3f;

	/// <summary>
	/// Cleared by CheckpointRun and set again only by HeroCanMoveBack; while it is clear, player
	/// input cannot reverse the run.
	/// </summary>
	private bool _canMoveBack = true;

	/// <summary>
	/// Direction actually being run; MoveDirection holds the last one requested and can differ from
	/// it.
	/// </summary>
	private HeroMoveDirection _lastMoveDir;

	public void Init(LevelContoller controller)
	{
		this._controller = controller;
		// Starts with a turn target of Down (yaw 90), the same target JustRotateDown sets.
		this._toRot = Quaternion.AngleAxis(90f, new Vector3(0f, 1f, 0f));
	}

	public bool InJump()
	{
		return this._inJump || !this._postJumpLanded;
	}

	public void Jump(HeroMoveDirection dir, Vector3 pos)
	{
		if (this._inJump)
		{
			return;
		}
		if (dir == HeroMoveDirection.Idle)
		{
			return;
		}
		// The jump direction is added to the allowed set without clearing the directions already
		// allowed.
		this.SetMightMoveDir(dir == HeroMoveDirection.Up || this._canMoveUp, dir == HeroMoveDirection.Right || this._canMoveRight, dir == HeroMoveDirection.Down || this._canMoveDown, dir == HeroMoveDirection.Left || this._canMoveLeft);
		this.MoveDirection = dir;
		// Runs with onlyInvers false, so the jump direction wins over the current run and the hero
		// snaps onto the jumper's x and z. The RunTo method sets _postJumpLanded to true, which is
		// why the flags below are set only afterwards.
		this.DoRunByDirection(pos, false);
		this._controller.SetActionArrowIdle();
		// Setting these after the run starts lets the next run call in the same direction pass the
		// RunTo guard instead of returning early.
		this._inJump = true;
		this._postJumpLanded = false;
		this._jumpTime = 0f;
		this._controller.SoundHeroJump();
		this.JumpAnimation();
	}

	public void SetMightMoveDir(bool up, bool right, bool down, bool left)
	{
		this._canMoveUp = up;
		this._canMoveRight = right;
		this._canMoveDown = down;
		this._canMoveLeft = left;
	}

	public void HeroCanMoveBack()
	{
		this._canMoveBack = true;
	}

	public void CheckpointRun(Vector3 pos)
	{
		if (this._inJump)
		{
			return;
		}
		// Blocks player reversals from here until HeroCanMoveBack is called.
		this._canMoveBack = false;
		// Takes the full decision path: turn to MoveDirection if it is allowed, otherwise keep or
		// stop the current run, with x and z snapped to pos.
		this.DoRunByDirection(pos, false);
	}

	public void SetPosition(Vector2 pos)
	{
		// The 2D position maps x to world x and y to world z.
		base.gameObject.transform.localPosition = new Vector3(pos.x, HeroMan.HeroVertPos, pos.y);
	}

	public void FixPosition()
	{
		base.gameObject.transform.localPosition = new Vector3(base.gameObject.transform.localPosition.x, HeroMan.HeroVertPos, base.gameObject.transform.localPosition.z);
	}

	public void DoTest()
	{
	}

	public void HeroTaskChangePos(TaskDialogHeroChanges heroChanges)
	{
		if (heroChanges.HasChangePosition && !heroChanges.NotPlaceHeroAtTime)
		{
			// Position.y becomes world z. The height passed here is ignored by CorrectPosition,
			// and FixPosition then restores the fixed height.
			this.CorrectPosition(new Vector3(heroChanges.Position.x, 0f, heroChanges.Position.y));
			this.SetMightMoveDir(heroChanges.CanMoveUp, heroChanges.CanMoveRight, heroChanges.CanMoveDown, heroChanges.CanMoveLeft);
			this.FixPosition();
		}
	}

	public void WinAnimation(int completedLevelNum)
	{
		// Each animation method clears the other state bools it touches before setting its own.
		this.Anim.SetBool("Running", false);
		this.Anim.SetBool("Stopping", false);
		this.Anim.SetBool("Waving", false);
		this.Anim.SetBool("Talking", false);
		this.Anim.SetBool("Winning", true);
	}

	public void LoseTimeAnimation()
	{
		this.Anim.SetBool("Running", false);
		this.Anim.SetBool("Stopping", false);
		this.Anim.SetBool("Waving", false);
		this.Anim.SetBool("Talking", false);
		this.Anim.SetBool("Losing", true);
	}

	public void LoseBadAnimation(int loseNum)
	{
		// The argument is not read, and the result is the same as LoseTimeAnimation.
		this.LoseTimeAnimation();
	}

	private void JumpAnimation()
	{
		this.Anim.SetBool("Running", false);
		this.Anim.SetBool("Stopping", false);
		this.Anim.SetBool("Losing", false);
		this.Anim.SetBool("NotWork", false);
		this.Anim.SetBool("Waving", false);
		this.Anim.SetBool("Talking", false);
		this.Anim.SetTrigger("JumpTr");
	}

	public void AnimationBowBug()
	{
		this.Anim.SetBool("Running", false);
		this.Anim.SetBool("Stopping", false);
		this.Anim.SetBool("Losing", false);
		this.Anim.SetBool("NotWork", false);
		this.Anim.SetBool("Waving", false);
		this.Anim.SetBool("Talking", false);
		this.Anim.SetTrigger("BowTr");
	}

	public void AnimationDoAction()
	{
		this.Anim.SetBool("Running", false);
		this.Anim.SetBool("Stopping", false);
		this.Anim.SetBool("Losing", false);
		this.Anim.SetBool("NotWork", false);
		this.Anim.SetBool("Waving", false);
		this.Anim.SetBool("Talking", false);
		// Uses the same trigger as the jump animation.
		this.Anim.SetTrigger("JumpTr");
	}

	public void AnimationDoBadAction()
	{
		this.Anim.SetBool("Running", false);
		this.Anim.SetBool("Stopping", false);
		this.Anim.SetBool("Losing", false);
		this.Anim.SetBool("Jump", false);
		this.Anim.SetBool("Waving", false);
		this.Anim.SetBool("Talking", false);
		this.Anim.SetTrigger("NotWorkTr");
	}

	public void AnimationStanding()
	{
		this.Anim.SetBool("Jump", false);
		this.Anim.SetBool("Running", false);
		this.Anim.SetBool("NotWork", false);
		this.Anim.SetBool("Waving", false);
		this.Anim.SetBool("Talking", false);
		this.Anim.SetBool("Stopping", true);
	}

	public void AnimationTalking()
	{
		this.Anim.SetBool("Jump", false);
		this.Anim.SetBool("Running", false);
		this.Anim.SetBool("NotWork", false);
		this.Anim.SetBool("Waving", false);
		this.Anim.SetBool("Stopping", false);
		this.Anim.SetBool("Talking", true);
	}

	public void JustRotateDown()
	{
		// Sets the model and its turn target together; otherwise DoRotateDo would turn the model
		// back to the old target.
		this.gameObject.transform.localRotation = Quaternion.AngleAxis(90.0f, new Vector3(0.0f, 1.0f, 0.0f));
		this._toRot = Quaternion.AngleAxis(90.0f, new Vector3(0.0f, 1.0f, 0.0f));
	}

	public void AnimationWaving()
	{
		this.Anim.SetBool("Jump", false);
		this.Anim.SetBool("Running", false);
		this.Anim.SetBool("NotWork", false);
		this.Anim.SetBool("Stopping", false);
		this.Anim.SetBool("Talking", false);
		this.Anim.SetBool("Waving", true);
	}

	public void HeroLookAtPerc(TaskDotLogic taskDot)
	{
		if (taskDot.LookDirection != HeroLookDirectionOnDialog.None)
		{
			// Eight look directions in 45-degree steps of yaw, with Right at 0 and Down at 90 as
			// in the run methods. DoRotateDo applies the turn gradually, and None keeps the
			// current target.
			switch(taskDot.LookDirection)
			{
				case HeroLookDirectionOnDialog.Up:
				this._toRot = Quaternion.AngleAxis(-90.0f, new Vector3(0.0f, 1.0f, 0.0f));
				break;
				case HeroLookDirectionOnDialog.UpRight:
				this._toRot = Quaternion.AngleAxis(-45.0f, new Vector3(0.0f, 1.0f, 0.0f));
				break;
				case HeroLookDirectionOnDialog.Right:
				this._toRot = Quaternion.AngleAxis(0f, new Vector3(0.0f, 1.0f, 0.0f));
				break;
				case HeroLookDirectionOnDialog.RightDown:
				this._toRot = Quaternion.AngleAxis(45f, new Vector3(0.0f, 1.0f, 0.0f));
				break;
				case HeroLookDirectionOnDialog.Down:
				this._toRot = Quaternion.AngleAxis(90f, new Vector3(0.0f, 1.0f, 0.0f));
				break;
				case HeroLookDirectionOnDialog.DownLeft:
				this._toRot = Quaternion.AngleAxis(135f, new Vector3(0.0f, 1.0f, 0.0f));
				break;
				case HeroLookDirectionOnDialog.Left:
				this._toRot = Quaternion.AngleAxis(180f, new Vector3(0.0f, 1.0f, 0.0f));
				break;
				case HeroLookDirectionOnDialog.LeftUp:
				this._toRot = Quaternion.AngleAxis(-135f, new Vector3(0.0f, 1.0f, 0.0f));
				break;
				default:
				break;
			}
		}
		// Talking starts whether or not a look direction was set.
		this.AnimationTalking();
	}

	public void HeroAfterTalking()
	{
		this.AnimationStanding();
	}

	private void CorrectPosition(Vector3 pos)
	{
		// Snaps only x and z and keeps the current height.
		base.gameObject.transform.localPosition = new Vector3(pos.x, base.gameObject.transform.localPosition.y, pos.z);
	}

	public void StopRun()
	{
		// Clearing _lastMoveDir to Idle lets the next player input start a run from standing
		// through NextMove.
		this._direction = Vector2.zero;
		this._lastMoveDir = HeroMoveDirection.Idle;
		this.MoveDirection = HeroMoveDirection.Idle;
		// Also ends any post-jump state, so after this InJump depends only on the jump timer.
		this._postJumpLanded = true;
		this.Anim.SetBool("Jump", false);
		this.Anim.SetBool("Running", false);
		this.Anim.SetBool("NotWork", false);
		this.Anim.SetBool("Waving", false);
		this.Anim.SetBool("Stopping", true);
		this._controller.SoundHeroMoveStop();
		this._controller.CameraLogic.RotateIdle();
		this.InStanding = true;
	}

	public bool InStanding;

	private void RunToUp()
	{
		// If the hero already runs this way and is not just off a jump, there is no need to
		// restart the animation, sound or camera tilt.
		if (this._lastMoveDir == this.MoveDirection && this._postJumpLanded)
		{
			return;
		}
		this._postJumpLanded = true;
		// Up faces yaw -90 and moves along -x, as _dirU holds.
		this._toRot = Quaternion.AngleAxis(-90f, new Vector3(0f, 1f, 0f));
		this._direction = this._dirU;
		this._lastMoveDir = this.MoveDirection;
		this.Anim.SetBool("Jump", false);
		this.Anim.SetBool("Stopping", false);
		this.Anim.SetBool("NotWork", false);
		this.Anim.SetBool("Waving", false);
		this.Anim.SetBool("Running", true);
		this._lookDir = HeroMoveDirection.Up;
		this._controller.SoundHeroMovePlay();
		this._controller.TaskActionHideIfShowed();
		this._controller.HeroChangeHideIfShowed();
		this._controller.CameraLogic.RotateUp();
		this.InStanding = false;
	}

	private void RunToRight()
	{
		if (this._lastMoveDir == this.MoveDirection && this._postJumpLanded)
		{
			return;
		}
		this._postJumpLanded = true;
		this._direction = this._dirR;
		this._lastMoveDir = this.MoveDirection;
		// Right faces yaw 0 and moves along +z.
		this._toRot = Quaternion.AngleAxis(0f, new Vector3(0f, 1f, 0f));
		this.Anim.SetBool("Jump", false);
		this.Anim.SetBool("Stopping", false);
		this.Anim.SetBool("NotWork", false);
		this.Anim.SetBool("Waving", false);
		this.Anim.SetBool("Running", true);
		this._lookDir = HeroMoveDirection.Right;
		this._controller.SoundHeroMovePlay();
		this._controller.TaskActionHideIfShowed();
		this._controller.HeroChangeHideIfShowed();
		this._controller.CameraLogic.RotateRight();
		this.InStanding = false;
	}

	private void RunToDown()
	{
		if (this._lastMoveDir == this.MoveDirection && this._postJumpLanded)
		{
			return;
		}
		this._postJumpLanded = true;
		this._direction = this._dirD;
		this._lastMoveDir = this.MoveDirection;
		// Down faces yaw 90 and moves along +x.
		this._toRot = Quaternion.AngleAxis(90f, new Vector3(0f, 1f, 0f));
		this.Anim.SetBool("Jump", false);
		this.Anim.SetBool("Stopping", false);
		this.Anim.SetBool("NotWork", false);
		this.Anim.SetBool("Waving", false);
		this.Anim.SetBool("Running", true);
		this._lookDir = HeroMoveDirection.Down;
		this._controller.SoundHeroMovePlay();
		this._controller.TaskActionHideIfShowed();
		this._controller.HeroChangeHideIfShowed();
		this._controller.CameraLogic.RotateDown();
		this.InStanding = false;
	}

	private void RunToLeft()
	{
		if (this._lastMoveDir == this.MoveDirection && this._postJumpLanded)
		{
			return;
		}
		this._postJumpLanded = true;
		this._direction = this._dirL;
		this._lastMoveDir = this.MoveDirection;
		// Left faces yaw 180 and moves along -z.
		this._toRot = Quaternion.AngleAxis(180f, new Vector3(0f, 1f, 0f));
		this.Anim.SetBool("Jump", false);
		this.Anim.SetBool("Stopping", false);
		this.Anim.SetBool("NotWork", false);
		this.Anim.SetBool("Waving", false);
		this.Anim.SetBool("Running", true);
		this._lookDir = HeroMoveDirection.Left;
		this._controller.SoundHeroMovePlay();
		this._controller.TaskActionHideIfShowed();
		this._controller.HeroChangeHideIfShowed();
		this._controller.CameraLogic.RotateLeft();
		this.InStanding = false;
	}

	public Quaternion HeroRotQuaternion()
	{
		return base.transform.rotation;
	}

	/// <summary>
	/// Run steps per direction, read as (world x, world z).
	/// </summary>
	private Vector2 _dirU = new Vector2(-1f, 0f);

	private Vector2 _dirR = new Vector2(0f, 1f);

	private Vector2 _dirD = new Vector2(1f, 0f);

	private Vector2 _dirL = new Vector2(0f, -1f);

	private Quaternion _toRot = Quaternion.identity;

	private Vector3 _targetRot = Vector3.zero;

	private float _rotateSpeed = 0.4f;

	private void DoRotateDo()
	{
		Quaternion fromRot = base.transform.rotation;
		// Each physics step turns 40% of the remaining angle and keeps only the yaw, so a
		// 90-degree turn goes 36 degrees, then 21.6, and so on.
		Quaternion toRotat = Quaternion.Slerp(fromRot, this._toRot, this._rotateSpeed);
		base.transform.eulerAngles = new Vector3(fromRot.eulerAngles.x, toRotat.eulerAngles.y, fromRot.eulerAngles.z);
	}

	private void DoRunByDirection(Vector3 stopPos, bool onlyInvers = false)
	{
		// Idle is never run to; stopping goes through StopRun.
		if (this.MoveDirection == HeroMoveDirection.Idle)
		{
			return;
		}
		if (!onlyInvers)
		{
			// Full path, used by jumps and checkpoints: an allowed requested direction wins, and
			// the hero snaps to stopPos.
			if (this.MoveDirection == HeroMoveDirection.Right && this._canMoveRight)
			{
				this.RunToRight();
				this.CorrectPosition(stopPos);
			}
			else if (this.MoveDirection == HeroMoveDirection.Left && this._canMoveLeft)
			{
				this.RunToLeft();
				this.CorrectPosition(stopPos);
			}
			else if (this.MoveDirection == HeroMoveDirection.Up && this._canMoveUp)
			{
				this.RunToUp();
				this.CorrectPosition(stopPos);
			}
			else if (this.MoveDirection == HeroMoveDirection.Down && this._canMoveDown)
			{
				this.RunToDown();
				this.CorrectPosition(stopPos);
			}
			else if (!this._postJumpLanded)
			{
				// Just after a jump whose direction was not taken: turning back against the last
				// run stops the hero. Otherwise the hero keeps the last run if it is still
				// allowed, and stops if not.
				if ((this._lastMoveDir == HeroMoveDirection.Right && this.MoveDirection == HeroMoveDirection.Left) || (this._lastMoveDir == HeroMoveDirection.Left && this.MoveDirection == HeroMoveDirection.Right) || (this._lastMoveDir == HeroMoveDirection.Up && this.MoveDirection == HeroMoveDirection.Down) || (this._lastMoveDir == HeroMoveDirection.Down && this.MoveDirection == HeroMoveDirection.Up))
				{
					this.StopRun();
					this.CorrectPosition(stopPos);
				}
				else if (this._lastMoveDir == HeroMoveDirection.Right && this._canMoveRight)
				{
					this.RunToRight();
					this._lastMoveDir = HeroMoveDirection.Right;
					this.CorrectPosition(stopPos);
				}
				else if (this._lastMoveDir == HeroMoveDirection.Left && this._canMoveLeft)
				{
					this.RunToLeft();
					this._lastMoveDir = HeroMoveDirection.Left;
					this.CorrectPosition(stopPos);
				}
				else if (this._lastMoveDir == HeroMoveDirection.Up && this._canMoveUp)
				{
					this.RunToUp();
					this._lastMoveDir = HeroMoveDirection.Up;
					this.CorrectPosition(stopPos);
				}
				else if (this._lastMoveDir == HeroMoveDirection.Down && this._canMoveDown)
				{
					this.RunToDown();
					this._lastMoveDir = HeroMoveDirection.Down;
					this.CorrectPosition(stopPos);
				}
				else
				{
					this.StopRun();
					this.CorrectPosition(stopPos);
				}
			}
			else if (this._lastMoveDir == HeroMoveDirection.Right && this._canMoveRight)
			{
			}
			else if (this._lastMoveDir == HeroMoveDirection.Left && this._canMoveLeft)
			{
			}
			else if (this._lastMoveDir == HeroMoveDirection.Up && this._canMoveUp)
			{
			}
			else if (this._lastMoveDir == HeroMoveDirection.Down && this._canMoveDown)
			{
			}
			else
			{
				// Landed, with the current run still allowed: the empty branches above leave the
				// hero running. Only a run that is no longer allowed ends here, with a stop and a
				// snap.
				this.StopRun();
				this.CorrectPosition(stopPos);
			}
		}
		else if (this._lastMoveDir == HeroMoveDirection.Idle && this._postJumpLanded)
		{
			// Input path: from standing and landed, the requested direction starts only if it is
			// allowed.
			if (this.MoveDirection == HeroMoveDirection.Right && this._canMoveRight)
			{
				this.RunToRight();
			}
			else if (this.MoveDirection == HeroMoveDirection.Left && this._canMoveLeft)
			{
				this.RunToLeft();
			}
			else if (this.MoveDirection == HeroMoveDirection.Up && this._canMoveUp)
			{
				this.RunToUp();
			}
			else if (this.MoveDirection == HeroMoveDirection.Down && this._canMoveDown)
			{
				this.RunToDown();
			}
		}
		else if (this._postJumpLanded && this._canMoveBack)
		{
			// While running and landed, input can only reverse the run, and the _canMove flags are
			// not read here; running Right, Left starts RunToLeft, while Up does nothing.
			if (this._lastMoveDir == HeroMoveDirection.Right && this.MoveDirection == HeroMoveDirection.Left)
			{
				this.RunToLeft();
			}
			else if (this._lastMoveDir == HeroMoveDirection.Left && this.MoveDirection == HeroMoveDirection.Right)
			{
				this.RunToRight();
			}
			else if (this._lastMoveDir == HeroMoveDirection.Up && this.MoveDirection == HeroMoveDirection.Down)
			{
				this.RunToDown();
			}
			else if (this._lastMoveDir == HeroMoveDirection.Down && this.MoveDirection == HeroMoveDirection.Up)
			{
				this.RunToUp();
			}
		}
	}

	public void NextMove(HeroMoveDirection dir)
	{
		// MoveDirection keeps the request even when no branch acts on it, and later
		// DoRunByDirection calls read it. The zero stopPos is never applied, because
		// CorrectPosition is used only when onlyInvers is false.
		this.MoveDirection = dir;
		this.DoRunByDirection(Vector3.zero, true);
	}

	public void DoIdle()
	{
		this.StopRun();
	}

	public void DoRunRight()
	{
		this.NextMove(HeroMoveDirection.Right);
	}

	public void DoRunUp()
	{
		this.NextMove(HeroMoveDirection.Up);
	}

	public void DoRunDown()
	{
		this.NextMove(HeroMoveDirection.Down);
	}

	public void DoRunLeft()
	{
		this.NextMove(HeroMoveDirection.Left);
	}

	private void DoMove()
	{
		// Each nonzero component adds Speed times the step time; with a 0.02 s physics step that
		// is 12 * 0.02 = 0.24 units per step.
		if (this._direction != Vector2.zero)
		{
			Vector3 pos = base.gameObject.transform.localPosition;
			if (this._direction.y < 0f || this._direction.y > 0f)
			{
				pos.z += this._direction.y * this.Speed * Time.deltaTime;
			}
			if (this._direction.x < 0f || this._direction.x > 0f)
			{
				pos.x += this._direction.x * this.Speed * Time.deltaTime;
			}
			base.gameObject.transform.localPosition = pos;
		}
	}

	private void DoUpdate()
	{
		if (this._controller.IsGameOnPause())
		{
			// Pausing freezes the animator as well as movement; the first unpaused step re-enables
			// it.
			this.Anim.enabled = false;
			return;
		}
		this.Anim.enabled = true;
		// After the game ends, the animator keeps playing, but the hero no longer moves, turns or
		// counts jump time.
		if (this._controller.IsGameEnd())
		{
			return;
		}
		this.DoMove();
		this.DoRotateDo();
		if (this._inJump)
		{
			this._jumpTime += Time.deltaTime;
			// The jump timer ends after 0.3 s, but InJump stays true until a run method or StopRun
			// sets _postJumpLanded.
			if (this._jumpTime >= this._jumpTotalTime)
			{
				this._jumpTime = 0f;
				this._inJump = false;
			}
		}
	}

	private void FixedUpdate()
	{
		// All hero motion runs on the physics step rather than once per frame.
		this.DoUpdate();
	}
}
