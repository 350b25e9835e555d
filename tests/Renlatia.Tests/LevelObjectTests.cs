/*
 * Drives a fresh level through TestGame's text commands and checks how each level object reacts to
 * the hero: enemies, fire, the snapping trap, the rolling stone, the golem, the ground button and
 * its door, the jumper, the gold keys and exit, the quest door, prizes, the sign, and NPCs and
 * animals. Every test starts with Begin and mostly walks Up to Z1 first, then on with Go.
 * Assertions read the text printed by show, and Line picks out a single line where it must be
 * compared whole. Results depend on frame counts, so changing a wait can move where the hero ends
 * up.
 */
using System.Linq;
using UnityEngine;
using IxradexFramework;
using Stores;
using Xunit;
using static TestGame;

// The level objects as the player lays them out north of Rich's start (see LevelObjectsLayout): Up runs to Z1 (-50, -82),
// Left/Right from there to the corridor ends ZL (-50, -122) and ZR (-50, -42); a direction given in advance turns into
// the first side arm that way.
public class LevelObjectTests
{
	// Presses the keys (one frame each) and runs `frames` frames.
	private static string Go(string keys, int frames)
	{
		// Maps each space-separated name to a key command with "Arrow" appended, so "Left Up"
		// becomes "key LeftArrow", "key UpArrow", then adds the wait and a show; the returned text
		// holds whatever every command printed, ending with the show output.
		return Run(keys.Split(' ').Select(k => "key " + k + "Arrow").Concat(new[] { "wait " + frames, "show" }).ToArray());
	}

	private static string Line(string shown, string start)
	{
		// Returns the first line starting with start; First throws InvalidOperationException when
		// no line matches, which fails the calling test.
		return shown.Split('\n').First(l => l.StartsWith(start));
	}

	// A new game in English with its opening dialog done, past the intro.
	private static void Begin()
	{
		TestGame.Fresh();
		// Loading the level once gives RenlatiaLife a game to change before it is saved below.
		TestGame.Restart("level");
		RenlatiaLife.SetLanguage(GameLanguages.English);
		// Task 16 is set inactive before the save, so the restarted level loads it that way.
		RenlatiaLife.Tasks.GetTaskModel(1, TasksDTO.World1Task16BoatFinder).IsActive = false;
		RenlatiaLife.SaveGame();
		TestGame.Restart("level");
		// Fifty frames take the level past its intro panel before any test input.
		Run("wait 50");
	}

	[Fact]
	public void EnemyWalkingItsWayCatchesTheHeroAndTheLosePanelRestartsTheLevel()
	{
		Begin();
		var enemies = Line(Go("Up", 60), "enemies:");
		// A different enemies line ten frames later shows the enemy moves on its own.
		Assert.NotEqual(enemies, Line(Run("wait 10", "show"), "enemies:"));
		// Left then Up from Z1 runs the hero into the enemy's path, and 90 frames are enough for
		// the catch.
		var shown = Go("Left Up", 90);
		Assert.Contains("panel PanelLose shown", shown);
		Assert.Contains("LoseDescTxt: caught", shown);
		// The wait lets the lose panel settle before its restart button is clicked; the intro
		// panel coming back marks the level as restarted.
		Assert.Contains("panel PanelIntro shown", Run("wait 40", "click LoseRestartBtn", "wait 2", "show"));
	}

	[Fact]
	public void EnemyTouchedByItsHeroForBowBowsOut()
	{
		Begin();
		Go("Up", 60);
		// Meeting the enemy this way makes it bow out instead of catching, so the hero stops at
		// (-38, -106) and no lose panel appears.
		var shown = Go("Left Down", 90);
		Assert.Contains("bowed out", shown);
		Assert.Contains("hero Rich at (-38, -106) standing", shown);
		Assert.DoesNotContain("PanelLose", shown);
	}

	[Fact]
	public void StaticFireEndsTheLevelInATrapAndTheLosePanelExitsToTheMenu()
	{
		Begin();
		Go("Up", 60);
		// Right then Up from Z1 leads into the fire, and the lose text names a trap, not a catch.
		Assert.Contains("LoseDescTxt: in a trap", Go("Right Up", 90));
		Run("wait 40", "click LoseExitBtn", "wait 2");
		// Host.SceneName reports the loaded scene, so exiting from the lose panel must land on the
		// menu.
		Assert.Equal("menu", Host.SceneName);
	}

	[Fact]
	public void HlopTrapCatchesTheHeroRunningOverItWhenItSnaps()
	{
		Begin();
		Go("Up", 60);
		Assert.Contains("hero Rich at (-40, -70) standing", Go("Right Down", 70));
		var shown = "";
		// Runs back and forth over the trap in 25-frame legs, for at most eight legs, and stops as
		// soon as the lose panel shows; the trap snaps on its own timing, so several passes may be
		// needed.
		for (int i = 0; i < 8 && !shown.Contains("PanelLose"); i++)
		{
			shown = Go(i % 2 == 0 ? "Right" : "Left", 25);
		}
		Assert.Contains("LoseDescTxt: in a trap", shown);
	}

	[Fact]
	public void StoneRolledByItsStarterHitsTheHeroStandingInItsWay()
	{
		Begin();
		Go("Up", 60);
		Go("Left", 110);
		var shown = Go("Up Left", 50);
		// After Up Left the hero stands unharmed at (-60, -132), and only the further 100 frames
		// let the stone reach it.
		Assert.Contains("hero Rich at (-60, -132) standing", shown);
		Assert.DoesNotContain("PanelLose", shown);
		Assert.Contains("LoseDescTxt: in a trap", Run("wait 100", "show"));
	}

	[Fact]
	public void SwampGolemSetOffByItsTriggerCatchesTheHero()
	{
		Begin();
		Go("Up", 60);
		// The golem's line is checked after the walk left to ZL, before its trigger is touched.
		Assert.Contains("golem (-70, -112);", Go("Left", 110));
		var shown = Go("Up Right", 50);
		Assert.Contains("walking", shown);
		Assert.DoesNotContain("PanelLose", shown);
		// Once walking, the golem needs up to 90 more frames to catch the hero.
		Assert.Contains("LoseDescTxt: caught", Run("wait 90", "show"));
	}

	[Fact]
	public void GroundButtonOpensItsDoorForItsTimeAfterTheTutorialAndTheClosingButtonShutsIt()
	{
		Begin();
		Go("Up", 60);
		Go("Left", 110);
		Go("Up", 80);
		Assert.Contains("hero Rich at (-80, -122) standing", Go("Right", 20));
		var shown = Go("Down Left", 40);
		// The tutorial shows on the first step onto the button, and the door only opens after its
		// Next button is clicked.
		Assert.Contains("TutorialTxt: interaction with objects. step on the button to open the door to the left", shown);
		Assert.Contains("door GroundDoor closed", shown);
		Assert.Contains("door GroundDoor open", Run("click TutorialNextBtn", "wait 20", "show"));
		Assert.DoesNotContain("PanelTutorial", Run("show"));
		Go("Right", 25);
		Go("Up", 30);
		shown = Go("Right", 30);
		Assert.Contains("hero Rich at (-80, -112) standing", shown);
		// The 15-second prize is picked up on this leg while the door is still open; 110 more
		// frames outlast its open time.
		Assert.Contains("PrizeTime15TxtTxt: +15 sec", shown);
		Assert.Contains("door GroundDoor open", shown);
		Assert.Contains("door GroundDoor closed", Run("wait 110", "show"));
		Go("Left", 30);
		Assert.Contains("door GroundDoor open", Go("Down Left", 40));
		Go("Right", 25);
		// Going down past the closing button brings the hero back to ZL with the door shut.
		shown = Go("Down", 55);
		Assert.Contains("hero Rich at (-50, -122) standing", shown);
		Assert.Contains("door GroundDoor closed", shown);
	}

	[Fact]
	public void JumperSendsTheHeroOffInItsDirectionAndTheJumpButtonTurnsIt()
	{
		Begin();
		Go("Up", 60);
		Go("Right", 110);
		var shown = Go("Up Left", 80);
		Assert.Contains("hero Rich at (-70, -48) standing", shown);
		// The jumper starts facing Down, which is what sends the next run to ZR.
		Assert.Contains("jumper Down", shown);
		Assert.Contains("hero Rich at (-50, -42) standing", Go("Right Down", 80));
		Assert.Contains("hero Rich at (-50, -48) standing", Go("Up Left", 80));
		// A hero who came onto it while it was turning jumps once it has turned.
		var jumper = Host.SceneObjects.First(o => o.name == "Jumper");
		// ChangeDirection starts the turn, and the hero is then moved straight onto the jumper's
		// local position without any key press.
		jumper.GetComponent<JumperLogic>().ChangeDirection(HeroMoveDirection.Up);
		// The hero is found as the first scene object carrying a HeroMan component.
		Host.SceneObjects.First(o => o.GetComponent<HeroMan>() != null).transform.localPosition = jumper.transform.localPosition;
		Assert.Contains("hero Rich at (-70, -48) standing", Run("wait 80", "show"));
	}

	[Fact]
	public void ThreeGoldKeysLightTheHudOneByOneBeforeTheExitOpensWhoseWinSavesTheItemTaken()
	{
		Begin();
		var shown = Go("Up", 60);
		// The first key lies on the way to Z1, and the HUD lights its key images in order.
		Assert.Contains("keys 1/3", shown);
		Assert.Contains("Key1Img [KeyCollected]", shown);
		Assert.Contains("Key2Img [KeyEmpty]", shown);
		shown = Go("Right", 110);
		Assert.Contains("keys 2/3", shown);
		Assert.Contains("inventory: the key from sheep paddock", shown);
		// The pen key leaves the pick-up list once it is in the inventory.
		Assert.DoesNotContain("ItemPenKey", Line(shown, "to pick up:"));
		Go("Up", 100);
		shown = Go("Left", 30);
		Assert.Contains("hero Rich at (-80, -52) standing", shown);
		// With two of three keys the exit stays closed, and touching it wins nothing.
		Assert.Contains("exit closed", shown);
		Assert.DoesNotContain("PanelWin", shown);
		Go("Right", 30);
		shown = Go("Down Right", 50);
		Assert.Contains("keys 3/3", shown);
		Assert.Contains("ExitOpenTxtTxt: The exit is open!", shown);
		Go("Left Up", 50);
		shown = Go("Left", 30);
		Assert.Contains("panel PanelWin shown", shown);
		Assert.Contains("WinTitleTxt: Completed!", shown);
		Run("wait 40", "click WinNextBtn", "wait 2");
		Assert.Equal("menu", Host.SceneName);
		// Restarting after the win checks that the win saved the item taken and that the item is
		// not offered again.
		TestGame.Restart("level");
		shown = Run("wait 50", "show");
		Assert.Contains("inventory: the key from sheep paddock", shown);
		Assert.DoesNotContain("ItemPenKey", shown);
	}

	[Fact]
	public void TaskTwentyTwoDoneOpensItsQuestDoorThatStaysOpenAfterTheWinSave()
	{
		Begin();
		Go("Up", 60);
		Go("Right", 110);
		Assert.Contains("TaskActionBtnTxt: Do", Go("Up Right", 80));
		Assert.Contains("quest doors open: none", Go("Left Up", 70));
		Assert.Contains("hero Rich at (-80, -42) standing", Go("Right", 30));
		Go("Down Right", 50);
		// Space at the task does it, and Door5 joins the open quest doors at once.
		Assert.Contains("quest doors open: Door5", Run("key Space", "wait 10", "show"));
		Go("Left Up", 70);
		Assert.Contains("PrizeTime30TxtTxt: +30 sec", Go("Right", 30));
		Assert.Contains("panel PanelWin shown", Go("Left", 60));
		TestGame.Restart("level");
		// Door5 is still open after the restart because the win saved it.
		Assert.Contains("quest doors open: Door5", Run("wait 50", "show"));
	}

	[Fact]
	public void PrizeTimeCoinAndSignDotReactToTheHeroOnTheWayUp()
	{
		Begin();
		var shown = Go("Up", 30);
		Assert.Contains("PrizeTime5TxtTxt: +5 sec", shown);
		// The newline after Coin makes sure it is the last floating item listed.
		Assert.Contains("floating: PrizeTime5, Coin\n", shown);
		Assert.Contains("sign hidden", shown);
		// Thirty more frames let the coin go and the sign show.
		shown = Run("wait 30", "show");
		Assert.DoesNotContain("Coin", shown);
		Assert.Contains("sign shown", shown);
		Assert.Contains("sign hiding", Go("Left", 10));
		Assert.Contains("sign hidden", Run("wait 15", "show"));
	}

	[Fact]
	public void NpcAndAnimalsTakeThePosesOfTheirTaskAndOfThePause()
	{
		Begin();
		Go("Left", 30);
		Assert.Contains("PercBammerLogic Backing", Go("Down", 60));
		// Each Space switches the NPC's pose: first Sitting, then Backing again.
		Assert.Contains("PercBammerLogic Sitting", Run("key Space", "wait 30", "show"));
		Assert.Contains("PercBammerLogic Backing", Run("key Space", "wait 40", "show"));
		Assert.Contains("AnimalCow moving", Run("show"));
		// Clicking pause stills the cow that was moving.
		Assert.Contains("AnimalCow still", Run("click PauseBtn", "wait 1", "show"));
	}
}
