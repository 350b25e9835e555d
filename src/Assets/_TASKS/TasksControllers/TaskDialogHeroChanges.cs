using UnityEngine;

/// <summary>
/// A hero's place on the level map: Position (x = world X, y = world Z) and the exits open there.
/// HasChangePosition: the place is set; NotPlaceHeroAtTime: keep it for the saved state, do not move the hero now.
/// </summary>
public class TaskDialogHeroChanges
{
  public bool HasChangePosition;
  public bool NotPlaceHeroAtTime;
  /// <summary>
  /// y holds world Z, so (3, 5) means X 3 and Z 5.
  /// </summary>
  public Vector2 Position;

  public bool CanMoveUp;
  public bool CanMoveRight;
  public bool CanMoveDown;
  public bool CanMoveLeft;
}
