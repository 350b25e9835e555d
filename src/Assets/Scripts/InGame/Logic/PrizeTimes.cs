/// <summary>
/// Size of a time prize (PrizeTimeLogic): 5, 15 or 30 seconds more on the level's clock.
/// </summary>
public enum PrizeTimes
{
    Second5 = 0,
    Second15 = 1,
    Second30 = 2
}
