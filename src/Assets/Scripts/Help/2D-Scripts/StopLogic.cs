using UnityEngine;

/// <summary>
/// A trigger point on the map. When an entity enters, it sets which exits that entity may take.
/// </summary>
public class StopLogic : MonoBehaviour
{
	public bool CanMoveUp;
	public bool CanMoveRight;
	public bool CanMoveDown;
	public bool CanMoveLeft;

	public bool IsActive = true;

	public void ChangeDirectionAccess(LevelCheckpointDirection dir, bool open)
	{
		switch (dir)
		{
			case LevelCheckpointDirection.Up:
				CanMoveUp = open;
				break;
			case LevelCheckpointDirection.Right:
				CanMoveRight = open;
				break;
			case LevelCheckpointDirection.Down:
				CanMoveDown = open;
				break;
			case LevelCheckpointDirection.Left:
				CanMoveLeft = open;
				break;
		}
	}

	public void PointActivate()
	{
		IsActive = true;
	}

	public void PointDeactivate()
	{
		IsActive = false;
	}

	// A turn or a point with more than two open exits.
	private bool IsIntersection()
	{
		int exits = (CanMoveUp ? 1 : 0) + (CanMoveRight ? 1 : 0) + (CanMoveDown ? 1 : 0) + (CanMoveLeft ? 1 : 0);
		// Up and Down alone give 2 exits with Up equal to Down, which is a straight run, so false.
		// Up and Right give 2 exits with Up not equal to Down, which is a turn, so true. Any 3 or
		// 4 exits give true.
		return exits > 2 || (exits == 2 && CanMoveUp != CanMoveDown);
	}

	private void OnTriggerEnter(Collider other)
	{
		// An inactive point lets entities pass with their allowed exits unchanged.
		if (!IsActive)
		{
			return;
		}

		IEntityRunning entity = other.gameObject.GetComponent<IEntityRunning>();
		if (entity == null)
		{
			return;
		}

		// Stopper: with no exit open the hero stops on the point, then its exits open for the next move; Dynamic: it runs on or turns into the direction given in advance.
		if (entity is HeroMan && RenlatiaLife.ControlType == RenlatiaLife.ControlTypes.Stopper && IsIntersection())
		{
			// The all-closed call comes first so the hero halts on the point. The exits are opened
			// only by the following call.
			entity.SetMightMoveDir(false, false, false, false);
			entity.CheckpointRun(transform.position);
		}

		entity.SetMightMoveDir(CanMoveUp, CanMoveRight, CanMoveDown, CanMoveLeft);
		entity.CheckpointRun(transform.position);
	}

	private void OnTriggerExit(Collider other)
	{
		// Only the hero reacts on leaving. Other entities keep the exits they were given.
		HeroMan hero = other.gameObject.GetComponent<HeroMan>();
		if (hero != null)
		{
			hero.HeroCanMoveBack();
		}
	}
}
