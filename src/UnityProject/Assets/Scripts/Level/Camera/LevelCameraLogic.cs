/*
 * Keeps the level camera trailing the hero across the ground plane and tilts it slightly toward
 * the hero's running direction. Init must run first. It records the height and rotation that
 * UpdateCameraPos and RotateIdle fall back on, and it builds the four tilt targets. The hero's run
 * and stop code picks a target through the Rotate methods. Each UpdateCameraPos call then moves
 * the camera and eases its rotation toward that target.
 */
using UnityEngine;

public class LevelCameraLogic : MonoBehaviour
{
	public void Init()
	{
		this._cameraPosition = base.gameObject.transform.localPosition;
		this._idleRotate = base.gameObject.transform.rotation;
		this._targetRotate = this._idleRotate;
		Vector3 euler = this._idleRotate.eulerAngles;
		// Each tilt target is the idle rotation offset by RotateAngleStep degrees, in yaw for
		// right and left and in pitch for up and down, and it replaces the field defaults; with a
		// step of 1, an idle yaw of -93 gives -92 for right and -94 for left.
		this._rightRotate = Quaternion.Euler(euler.x, euler.y + this.RotateAngleStep, euler.z);
		this._leftRotate = Quaternion.Euler(euler.x, euler.y - this.RotateAngleStep, euler.z);
		this._upRotate = Quaternion.Euler(euler.x - this.RotateAngleStep, euler.y, euler.z);
		this._downRotate = Quaternion.Euler(euler.x + this.RotateAngleStep, euler.y, euler.z);
	}

	public void UpdateCameraPos(HeroMan hero, bool withLerp)
	{
		float heroZ = hero.transform.localPosition.z;
		float heroX = hero.transform.localPosition.x;
		// The camera sits 30 units along +x from the hero at the same z, at the height recorded in
		// Init.
		float camZ = heroZ;
		float camX = heroX + 30f;
		Vector3 camPos = new Vector3(camX, this._cameraPosition.y, camZ);
		// With lerp, each call closes Time.deltaTime * MoveSpeed of the gap, e.g. 0.02 * 5 = 0.1
		// of it per frame; without it the camera snaps straight to the spot.
		base.gameObject.transform.localPosition = withLerp ? Vector3.Lerp(base.gameObject.transform.localPosition, camPos, Time.deltaTime * this.MoveSpeed) : camPos;
		this.RotateDo();
	}

	private bool _rotInChanging;

	private Vector3 _cameraPosition = Vector3.zero;

	private float CameraLeft = -25f;

	private float CameraRight = 30f;

	private float _camClampTopY = 20f;

	private float _camClampBottomY = 40f;

	public float MoveSpeed = 5f;

	public float RotateSpeed = 5f;

	public float RotateAngleStep = 1f;

	private float _rotateSpeedDif = 1f;

	private Quaternion _targetRotate = Quaternion.identity;

	private Quaternion _idleRotate = Quaternion.identity;

	private Quaternion _rightRotate = Quaternion.Euler(44.996f, -91.4f, 0f);

	private Quaternion _leftRotate = Quaternion.Euler(44.996f, -95.552f, 0f);

	private Quaternion _upRotate = Quaternion.Euler(44f, -93.47601f, 0f);

	private Quaternion _downRotate = Quaternion.Euler(46f, -93.47601f, 0f);

	public void RotateIdle()
	{
		this._targetRotate = this._idleRotate;
		this._rotateSpeedDif = 1f;
		this._rotCurrIntervalBetween = 0f;
		this._rotInChanging = false;
	}

	public void RotateRight()
	{
		this._targetRotate = this._rightRotate;
		this.CheckRotateSpeedDif();
	}

	public void RotateLeft()
	{
		this._targetRotate = this._leftRotate;
		this.CheckRotateSpeedDif();
	}

	public void RotateUp()
	{
		this._targetRotate = this._upRotate;
		this.CheckRotateSpeedDif();
	}

	public void RotateDown()
	{
		this._targetRotate = this._downRotate;
		this.CheckRotateSpeedDif();
	}

	private void CheckRotateSpeedDif()
	{
		if (this._rotInChanging)
		{
			// A new target requested while a change is still under way slows rotation to a fifth
			// (3/15 = 0.2) until the two-second window in RotateDo ends or RotateIdle resets it.
			this._rotateSpeedDif = 3f / 15f;
		}
		else
		{
			this._rotateSpeedDif = 1f;
		}
		this._rotInChanging = true;
	}

	private float _rotIntervalBetween = 2f;

	private float _rotCurrIntervalBetween = 99f;

	private void RotateDo()
	{
		// The share of the remaining angle covered per call is deltaTime * RotateSpeed *
		// multiplier, e.g. 0.02 * 5 * 0.2 = 0.02 while slowed.
		this.transform.rotation = Quaternion.Lerp(this.transform.rotation, this._targetRotate, Time.deltaTime * this.RotateSpeed * this._rotateSpeedDif);
		if (this._rotInChanging)
		{
			this._rotCurrIntervalBetween += Time.deltaTime;
			if (this._rotCurrIntervalBetween >= this._rotIntervalBetween)
			{
				this._rotateSpeedDif = 1f;
				this._rotCurrIntervalBetween = 0f;
				this._rotInChanging = false;
			}
		}
	}
}
