/// <summary>
/// Run direction of the hero, enemies, jumpers and rolling stones (Idle = standing).
/// </summary>
public enum HeroMoveDirection
{
	Idle = 0,
	Up = 1,
	Right = 2,
	Down = 3,
	Left = 4
}
