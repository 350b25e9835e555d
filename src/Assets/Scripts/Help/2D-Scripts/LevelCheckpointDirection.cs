/// <summary>
/// One exit of a stop point (StopLogic): doors and hero changers open and close exits by it.
/// </summary>
public enum LevelCheckpointDirection
{
    Up = 0,
    Right = 1,
    Down = 2,
    Left = 3
}
