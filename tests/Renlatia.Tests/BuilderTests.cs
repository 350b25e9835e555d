/*
 * Drives the level builder through text commands: each test starts a fresh game in the "builder"
 * scene, clicks named buttons, asks for a "show" dump and matches positions, rotations and wiring
 * in that text. Each marker click moves two units: Down adds 2 to x, Up subtracts 2, Right adds 2
 * to z and Left subtracts 2, and the grid pair is (x, z).
 */
using System.Text.RegularExpressions;
using Xunit;

public class BuilderTests
{
	private static string Run(params string[] commands)
	{
		TestGame.Fresh();
		TestGame.Restart("builder");
		return TestGame.Run(commands);
	}

	[Fact]
	public void MarkerMovesOnTheTwoUnitGrid()
	{
		// Down then Left gives marker (2, 0, -2) and grid (2, -2); Up then Right brings it back,
		// so the second dump shows the origin.
		var shown = Run("click ChangePositionDown", "click ChangePositionLeft", "show", "click ChangePositionUp", "click ChangePositionRight", "show");
		Assert.Contains("marker (2, 0, -2) grid (2, -2)", shown);
		Assert.Contains("marker (0, 0, 0) grid (0, 0)", shown);
	}

	[Fact]
	public void RoadPieceAndTrapGoUnderTheirPlacersAtTheMarkerWithTheStopExits()
	{
		var shown = Run("click ChangePositionRight", "click LobRightDown", "click PlaceThorns", "show");
		Assert.Contains("PlacerSpriteLobs/SpriteLobTurn(Clone) (0, 0, 2) rot (270, 180, 0)", shown);
		Assert.Matches(@"PlacerStops/StopPoint_\d+ \(0, -1\.44, 2\) rot \(0, 0, 0\) exits right down\n", shown);
		Assert.Matches(@"PlacerObstacles/Thorns_\d+ \(0, 0, 2\)", shown);
	}

	[Fact]
	public void CrossroadJumperAndButtonGoUnderTheirPlacersAtTheMarker()
	{
		var shown = Run("click ChangePositionUp", "click LobFour", "click PlaceJumper", "click PlaceDoorButton", "show");
		Assert.Matches(@"PlacerStops/StopPoint_\d+ \(-2, -1\.44, 0\) rot \(0, 0, 0\) exits up right down left\n", shown);
		Assert.Matches(@"PlacerButtons/Jumper_\d+ \(-2, -0\.469, 0\)", shown);
		Assert.Matches(@"PlacerButtons/BtnDoor_\d+ \(-2, 0, 0\)", shown);
	}

	[Fact]
	public void DoorIsWiredToTheTwoClosedStopsBesideIt()
	{
		var shown = Run("click PlaceDoorVert", "show");
		// Without RegexOptions.Singleline, .*? cannot cross a newline, so the stop at x = -2 must
		// be on the line right after the stop at x = 2; the two captured names then pin ref1 and
		// ref2 in the door line.
		var stops = Regex.Match(shown, @"(StopPoint_\d+) \(2, -1\.44, 0\) rot \(0, 0, 0\) exits none\n.*?(StopPoint_\d+) \(-2, -1\.44, 0\) rot \(0, 0, 0\) exits none\n");
		// The dump is the failure message, so a miss prints everything that was shown.
		Assert.True(stops.Success, shown);
		Assert.Matches(@"PlacerDoors/Door_\d+ \(0, 0\.24, 0\) rot \(0, 0, 0\) ref1 " + stops.Groups[1] + " opens Up, ref2 " + stops.Groups[2] + " opens Down", shown);
	}
}
