/// <summary>
/// Where the hero faces while talking at a task point (TaskDotLogic.LookDirection); None: the hero does not turn.
/// </summary>
public enum HeroLookDirectionOnDialog
{
    None = 0,
    Up = 1,
    UpRight = 2,
    Right = 3,
    RightDown = 4,
    Down = 5,
    DownLeft = 6,
    Left = 7,
    LeftUp = 8
}
