/*
 * Receives four direction flags and a checkpoint position from callers.
 */
using UnityEngine;

public interface IEntityRunning
{
	void SetMightMoveDir(bool up, bool right, bool down, bool left);

	void CheckpointRun(Vector3 pos);
}
