/*
 * Checks the map scene's panels and buttons: friend cards, an unpaid ten-lives purchase, the
 * three-check reset, the rate panel, Play and the back key. Each test starts from a fresh data
 * folder with the map loaded and reads its results from the printed show text or from Host's scene
 * state.
 */
using UnityEngine;
using Xunit;
using static TestGame;

public class MapTests
{
	private static void StartMap()
	{
		TestGame.Fresh();
		TestGame.Restart("map");
	}

	[Fact]
	public void FriendButtonShowsThatFriendAndTheCloseButtonHidesIt()
	{
		StartMap();
		var shown = Run("click Friend3Btn", "show");
		Assert.Contains("panel PanelFriend shown", shown);
		// The expected texts come from RenlatiaLife.GetString given the English and Russian
		// strings, so the check holds in whichever language is current.
		Assert.Contains("FriendName: " + RenlatiaLife.GetString("Jumpuk", "Зайчишка"), shown);
		Assert.Contains("FriendPhoto [SpriteFriend3]", shown);
		Assert.Contains("FriendDesc: " + RenlatiaLife.GetString("Very funky, but a good friend.", "Очень трусливый, но добрый друг."), shown);
		Assert.DoesNotContain("panel PanelFriend", Run("click FriendCloseBtn", "show"));
	}

	[Fact]
	public void UnpaidBuyOfTenLivesShowsTheMessageAndFreesTheButton()
	{
		StartMap();
		var shown = Run("click LivesBtn", "click Buy10Btn", "wait 2", "show");
		Assert.Contains("PurchLog: Purchase of", shown);
		// The newline right after the button name means no state follows it on its line, so the
		// button is free again.
		Assert.Contains("button Buy10Btn\n", shown);
		Assert.False(RenlatiaLife.GlobalData.GameFull);
	}

	[Fact]
	public void ResetNeedsTheThreeChecksThenWritesTheDefaultProgressAndShowsTheStory()
	{
		StartMap();
		// Story 5 is saved first so the reset has progress to wipe.
		RenlatiaLife.PlayStory(5);
		RenlatiaLife.SaveGame();
		Run("click LivesBtn", "click Check1Btn", "click Check2Btn", "click ResetBtn");
		// With two of the three checks, Reset leaves the scene on the map.
		Assert.Equal("map", Host.SceneName);
		Run("click Check3Btn", "click ResetBtn", "wait 1");
		Assert.Equal("story", Host.SceneName);
		TestGame.Restart("map");
		Assert.Equal(1, RenlatiaLife.UserState.StoryNum);
	}

	[Fact]
	public void RatePanelOpensByTheRateRulesAndRatingIsKept()
	{
		StartMap();
		Assert.DoesNotContain("panel PanelRate", Run("show"));
		// Moving to the next world and starting the map again meets the rules for showing the rate
		// panel.
		RenlatiaLife.UserState.GoNextWorld();
		Player.Start("map");
		Assert.Contains("panel PanelRate shown", Run("show"));
		Assert.Contains("log: OpenURL: market://details?id=com.ixradex.renlatia", Run("click RateBtn"));
		TestGame.Restart("map");
		// The rating survives the restart, and the rate button still opens the panel by hand.
		Assert.True(RenlatiaLife.GetIsRate());
		Assert.Contains("panel PanelRate shown", Run("click RateUsBtn", "show"));
	}

	[Fact]
	public void PlayGoesToTheLevel()
	{
		StartMap();
		Run("click PlayBtn", "wait 1");
		Assert.Equal(2, Host.SceneIndex);
	}

	[Fact]
	public void BackKeyClosesTheOpenPanelThenGoesToTheMenu()
	{
		StartMap();
		Assert.Contains("panel PanelLives shown", Run("click LivesBtn", "show"));
		Assert.DoesNotContain("panel PanelLives", Run("key Escape", "show"));
		Assert.Equal("map", Host.SceneName);
		Run("key Escape", "wait 1");
		Assert.Equal("menu", Host.SceneName);
	}
}
