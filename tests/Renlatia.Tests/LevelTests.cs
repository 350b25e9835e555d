/*
 * Checks the level scene's core flow: the intro in each language, the opening dialog and its save,
 * hero movement by arrows, swipes and the stopper control, task dialogs and actions with their
 * items and quest doors, hero changers, pause, and the inventory limit. NewLevel gives a fresh
 * English game with the opening dialog still to run. SavedLevel builds on it, switches task 16
 * off, applies a test's own changes to task or user state, then saves and restarts, so each test
 * begins from the state it set up. Printed positions are compared with the stop points listed
 * below.
 */
using System;
using System.Linq;
using UnityEngine;
using IxradexFramework;
using Stores;
using Xunit;
using static TestGame;

// The level as the player builds it: Rich starts at (-30, -82) between the stop points A (-30, -90) and C (-30, -74),
// M (-30, -66) holds a hero changer, F (-36, -74) the wizard's task 7, N (-14, -90) the mayor's task 23, L (-44, -90)
// behind the stone (Door1) the bank's task 29 (see LevelScene).
public class LevelTests
{
	private static TaskModel Task(int index)
	{
		// Reads world 1 task models only; tests set fields on the returned model and then save or
		// check them.
		return RenlatiaLife.Tasks.GetTaskModel(1, index);
	}

	// A new game in English, past the intro.
	private static void NewLevel()
	{
		TestGame.Fresh();
		TestGame.Restart("level");
		// The language is set between two restarts so the level loads again with English texts.
		RenlatiaLife.SetLanguage(GameLanguages.English);
		TestGame.Restart("level");
		Run("wait 50");
	}

	// A game saved after `change`, its opening dialog done, started again.
	private static void SavedLevel(Action change)
	{
		NewLevel();
		Task(TasksDTO.World1Task16BoatFinder).IsActive = false;
		// The change runs after task 16 is switched off and before the save, so its edits are what
		// the restarted level loads.
		change();
		RenlatiaLife.SaveGame();
		TestGame.Restart("level");
		Run("wait 50");
	}

	private static string Talk(int lines)
	{
		// Repeats a Space-and-wait pair lines + 1 times; Talk(2) sends "key Space", "wait 10"
		// three times over, six commands.
		return Run(Enumerable.Repeat(new[] { "key Space", "wait 10" }, lines + 1).SelectMany(c => c).ToArray());
	}

	[Fact]
	public void IntroShowsTheEpisodeInTheLanguageThenTheLevelRuns()
	{
		NewLevel();
		// A further restart shows the intro again, as each level start does.
		TestGame.Restart("level");
		var shown = Run("show");
		Assert.Contains("IntroTitleTxt: Episode 1", shown);
		Assert.Contains("IntroDescTxt: The search for the farm", shown);
		shown = Run("wait 50", "show");
		Assert.DoesNotContain("PanelIntro", shown);
		Assert.Contains("Board1Message: Well, I need to get to the farm", shown);
		RenlatiaLife.SetLanguage(GameLanguages.Russian);
		TestGame.Restart("level");
		// Switching to Russian and restarting changes the intro and the tutorial button text too.
		Assert.Contains("IntroDescTxt: Поиски фермы", Run("show"));
		Assert.Equal("Ок", Host.SceneObjects.First(o => o.name == "TutorialNextBtnTxt").GetComponent<UnityEngine.UI.Text>().text);
	}

	[Fact]
	public void OpeningDialogShowsItsLinesInOrderAndItsSaveSurvivesARestart()
	{
		NewLevel();
		var shown = Run("show");
		Assert.Contains("Board1Name: Rich", shown);
		shown = Run("key Space", "wait 10", "show");
		Assert.DoesNotContain("Board1Message", shown);
		Assert.Contains("Board2Message: Just show me the direction of the run", shown);
		// Q brings up the active quest text.
		shown = Run("key Space", "wait 10", "key Q", "show");
		Assert.Contains("QuestActive1Txt: Go to the farm", shown);
		TestGame.Restart("level");
		shown = Run("wait 50", "show");
		Assert.Contains("quests: Go to the farm", shown);
		Assert.DoesNotContain("Board1Message", shown);
		// A line of a character the level has no data for is shown under the default name.
		var lc = GameObject.FindGameObjectWithTag("LevelController").GetComponent<LevelContoller>();
		// World1Perc19 + 1 asks for a character the level has no data for.
		Assert.Equal("Man", lc.GetTaskController().GetPercData(PercsDTO.World1Perc19 + 1).PercName);
	}

	[Fact]
	public void ActionThatAsksToSaveKeepsItsItemAfterARestart()
	{
		SavedLevel(() =>
		{
			Task(TasksDTO.World1Task4MillerMissingRecommend).QuestNum = 2;
			// Task 3 is made an Action task, so Space at its place hands over the rod.
			Task(TasksDTO.World1Task3BoatMissing).ChangeTaskTypeDo(TaskTypes.Action);
		});
		// Right then Down reaches the task's place within 80 frames, and Space does the action.
		Assert.Contains("inventory: fishing rod", Run("key RightArrow", "key DownArrow", "wait 80", "key Space", "wait 2", "show"));
		TestGame.Restart("level");
		Assert.Contains("inventory: fishing rod", Run("show"));
	}

	[Fact]
	public void ArrowsAndSwipesRunTheHeroStopWhereNoExitIsOpenAndTurnAtStopPoints()
	{
		SavedLevel(() => { });
		// A swipe left runs the hero from the start to A, where it stops because no exit beyond is
		// open.
		Assert.Contains("hero Rich at (-30, -90) standing", Run("swipe left", "wait 30", "show"));
		// Reversing partway through a run still ends on A.
		Assert.Contains("hero Rich at (-30, -90) standing", Run("key RightArrow", "wait 10", "key LeftArrow", "wait 15", "show"));
		// Up pressed during the run right is taken at C and leads to F, where the wizard's Talk
		// button appears.
		var shown = Run("key RightArrow", "wait 25", "key UpArrow", "wait 50", "show");
		Assert.Contains("hero Rich at (-36, -74) standing", shown);
		Assert.Contains("TaskDialogBtnTxt: Talk", shown);
	}

	[Fact]
	public void StopperStopsAtEachIntersectionAndTheChoiceIsKept()
	{
		SavedLevel(() => { });
		// With the stopper control chosen, the run right stops at C, the first intersection.
		Run("click ControlsBtn", "click ControlStopperBtn", "click ControlsCloseBtn", "key RightArrow", "wait 40");
		Assert.Contains("hero Rich at (-30, -74) standing", Run("show"));
		Assert.Contains("hero Rich at (-36, -74) standing", Run("key UpArrow", "wait 40", "show")); // the point's exits open for the next move
		TestGame.Restart("level");
		var shown = Run("wait 50", "click ControlsBtn", "show");
		// After a restart the controls panel still marks the stopper as checked, and not the
		// dynamic control.
		Assert.Contains("ControlStopperBtnCheck", shown);
		Assert.DoesNotContain("ControlDynamicBtnCheck", shown);
	}

	[Fact]
	public void FishForTheWizardCompletesTheQuestTakesTheFishOpensTheStoneAndIsSaved()
	{
		SavedLevel(() =>
		{
			Task(TasksDTO.World1Task7TheFish).QuestNum = 2;
			Task(TasksDTO.World1Task7TheFish).ChangeTaskTypeDo(TaskTypes.Action);
			RenlatiaLife.UserQuests.SetShowState(TaskBigs.E1_BringFish, true);
			// The state is set as if the fish had been found: quest stage 2, the task as Action,
			// the quest shown and the fish held.
			RenlatiaLife.UserState.InventoryAdd(1, UserStateData.HeroTypes.Hero1, ItemsDTO.World1Item1Fish);
		});
		var shown = Run("key RightArrow", "key UpArrow", "wait 60", "show");
		Assert.Contains("TaskActionBtnTxt: Do", shown);
		// Doing the task completes the quest, takes the fish, opens Door1 and moves Perc2Logic.
		shown = Run("key Space", "wait 30", "show");
		Assert.Contains("quests: none | last completed: Bring a fish to the wizard", shown);
		Assert.Contains("inventory: empty", shown);
		Assert.Contains("quest doors open: Door1", shown);
		Assert.Contains("Perc2Logic (20, -92)", shown);
		// QuestNum 5 and the inactive task are what the level set, and task 20 is now highlighted.
		Assert.Equal(5, Task(TasksDTO.World1Task7TheFish).QuestNum);
		Assert.False(Task(TasksDTO.World1Task7TheFish).IsActive);
		Assert.True(Task(TasksDTO.World1Task20DocsAccessChecker).IsHightLight);
		TestGame.Restart("level");
		// After the restart the way left then up reaches L behind the stone, so Door1 stayed open.
		Assert.Contains("hero Rich at (-44, -90)", Run("wait 50", "key LeftArrow", "wait 30", "key UpArrow", "wait 50", "show"));
	}

	[Fact]
	public void MayorTakesTheBribeFromTheMoneyShown()
	{
		SavedLevel(() =>
		{
			Task(TasksDTO.World1Task23Mayor).QuestNum = TasksDTO.World1Task23MayorQuest4;
			// Both tasks are set to the quest stages where the bribe talk runs.
			Task(TasksDTO.World1Task28AdditionalInfoTalk).QuestNum = TasksDTO.World1Task28AdditionalInfoTalkQuest3;
		});
		Run("key LeftArrow", "wait 30", "key DownArrow", "wait 50");
		var shown = Talk(2) + Run("show");
		// Money falls from the 980000 a new game holds to 890000.
		Assert.Contains("MoneyTxt: 890000", shown);
		Assert.Contains("inventory: farm key", shown);
	}

	[Fact]
	public void DialogThatChangesTheEpisodeGoesToTheStory()
	{
		SavedLevel(() =>
		{
			Task(TasksDTO.World1Task7TheFish).QuestNum = 5;
			Task(TasksDTO.World1Task20DocsAccessChecker).QuestNum = TasksDTO.World1Task20DocsAccessCheckerQuest9;
		});
		Run("key LeftArrow", "wait 30", "key UpArrow", "wait 50");
		// Talking through task 20 at its quest 9 stage ends the episode: 40 frames later the story
		// scene is loaded, episode 2 is set and Hero2's position is stored.
		Talk(2);
		Run("wait 40");
		Assert.Equal("story", Host.SceneName);
		Assert.Equal(2, RenlatiaLife.UserState.EpisodeNum);
		Assert.Equal(new Vector2(34f, -288f), RenlatiaLife.UserState.HeroDatasChanges.Hero2Changes.Position);
	}

	[Fact]
	public void SpaceOnAHeroChangerSwitchesToJackAndTheCameraFollows()
	{
		SavedLevel(() => { });
		// Running right stops on M's changer, which offers the change.
		Assert.Contains("panel PanelHeroChanger shown", Run("key RightArrow", "wait 50", "show"));
		var shown = Run("key Space", "show");
		Assert.Contains("hero Jack at (12, -120) standing", shown);
		// The camera lags the switch: right after Space it is not yet over Jack, and 50 frames
		// later it is.
		Assert.DoesNotContain("camera over (12, -120)", shown);
		Assert.Contains("hero Jack at (12, -120) standing; camera over (12, -120)", Run("wait 50", "show"));
		Assert.Contains("hero Jack at (20, -120) standing", Run("key DownArrow", "wait 30", "show"));
		// A changer that is switched on while the hero stands on it (as task 28 does) offers the change then.
		var changer = Host.SceneObjects.First(o => o.name == "HeroChangerJack").GetComponent<HeroChangerLogic>();
		// With the changer inactive the hero walks onto it without a panel; ActivateChanger then
		// offers the change on the next frame.
		changer.Active = false;
		Assert.DoesNotContain("PanelHeroChanger", Run("key LeftArrow", "wait 30", "show"));
		changer.ActivateChanger();
		Assert.Contains("panel PanelHeroChanger shown", Run("wait 1", "show"));
	}

	[Fact]
	public void PauseStopsTheLevelAndResumesRestartsOrExits()
	{
		SavedLevel(() => { });
		Assert.Contains("PauseTitleTxt: PAUSE", Run("key Escape", "show"));
		// While paused, an arrow does not move the hero from the start.
		Assert.Contains("hero Rich at (-30, -82)", Run("key LeftArrow", "wait 30", "show"));
		Assert.Contains("hero Rich at (-30, -90)", Run("click PauseContinueBtn", "key LeftArrow", "wait 30", "show"));
		// Restarting from the pause panel brings back the intro panel.
		Assert.Contains("panel PanelIntro shown", Run("click PauseBtn", "click PauseRestartBtn", "wait 2", "show"));
		Run("wait 50", "click PauseBtn", "click PauseExitBtn", "wait 2");
		Assert.Equal("menu", Host.SceneName);
	}

	[Fact]
	public void InventoryHoldsFourItemsAndListsThemOnI()
	{
		SavedLevel(() => { });
		var state = RenlatiaLife.UserState;
		// Items 1 to 5 are added, and the assertion shows item 5 is not held.
		for (int item = 1; item <= 5; item++)
		{
			state.InventoryAdd(1, UserStateData.HeroTypes.Hero1, item);
		}
		Assert.False(state.HasHeroInventory(1, UserStateData.HeroTypes.Hero1, 5));
		state.InventoryRemove(1, UserStateData.HeroTypes.Hero1, 2);
		state.InventoryAdd(1, UserStateData.HeroTypes.Hero1, 5);
		var shown = Run("key I", "show");
		Assert.Contains("Cell1Title: a fish", shown);
		Assert.Contains("Cell2Title: the key from sheep paddock", shown);
		Assert.DoesNotContain("fishing rod", shown);
	}
}
