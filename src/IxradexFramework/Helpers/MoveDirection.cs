namespace IxradexFramework.Helpers
{
    /// <summary>
    /// Direction of a swipe or arrow key (Idle = no move).
    /// </summary>
    public enum MoveDirection
    {
        Idle = 0,
        Up = 1,
        Right = 2,
        Down = 3,
        Left = 4
    }
}
