/*
 * Checks the main menu: language flags, the sound and music toggles, the three-check reset, the
 * back key, and Play. Play goes to the story, or at story 3 and later shows the buy panel unless a
 * paid store receipt is found at start. StartAtStory saves a game at the given story number and
 * restarts the menu so that it loads this save.
 */
using UnityEngine;
using Xunit;
using static TestGame;

public class MenuTests
{
	private static void StartAtStory(int storyNum)
	{
		TestGame.Fresh();
		TestGame.Restart("menu");
		RenlatiaLife.PlayStory(storyNum);
		RenlatiaLife.SaveGame();
		TestGame.Restart("menu");
	}

	[Fact]
	public void FlagsSwitchEveryCaptionAndTheChoiceIsKept()
	{
		TestGame.Fresh();
		TestGame.Restart("menu");
		// The options panel opened after the language choice already shows Russian captions, and
		// the restart below proves the choice was saved.
		var ru = Run("click ChangeLngBtn", "click LngRusBtn", "click OptionBtn", "show");
		Assert.Contains("BigTitle [BigTitleRus]", ru);
		Assert.Contains("TitleText: Настройки", ru);
		Assert.Contains("SoundBtnTxt: Звук", ru);
		TestGame.Restart("menu");
		Assert.Contains("PlayBtnTxt: Играть", Run("show"));
		var en = Run("click ChangeLngBtn", "click LngEngBtn", "show");
		Assert.Contains("BigTitle [BigTitleEng]", en);
		Assert.Contains("LngNameText: english", en);
		Assert.Contains("TitleText: About", Run("click AboutBtn", "show"));
	}

	[Fact]
	public void SoundAndMusicTogglesMuteAndStop()
	{
		TestGame.Fresh();
		TestGame.Restart("menu");
		// One click each mutes sound to volume 0 and stops music, and a second click of each
		// restores both.
		Assert.Contains("sound volume 0, music stopped", Run("click OptionBtn", "click SoundBtn", "click MusicBtn", "show"));
		Assert.Contains("sound volume 1, music playing", Run("click SoundBtn", "click MusicBtn", "show"));
	}

	[Fact]
	public void ResetNeedsAllThreeChecks()
	{
		StartAtStory(5);
		Run("click OptionBtn", "click Check1Btn", "click Check2Btn", "click ResetBtn");
		// With only two checks set, the reset leaves story 5 in place.
		Assert.Equal(5, RenlatiaLife.UserState.StoryNum);
		Run("click Check3Btn", "click ResetBtn");
		TestGame.Restart("menu");
		Assert.Equal(1, RenlatiaLife.UserState.StoryNum);
	}

	[Fact]
	public void BackKeyClosesPanelsThenQuits()
	{
		TestGame.Fresh();
		TestGame.Restart("menu");
		Assert.Contains("panel PanelAbout shown", Run("click AboutBtn", "show"));
		// Escape closes the options panel opened after About was closed, leaving no panel at all.
		Assert.DoesNotContain("panel ", Run("click AboutCloseBtn", "click OptionBtn", "key Escape", "show"));
		Assert.False(Host.QuitRequested);
		Run("key Escape");
		// With no panel left, Escape asks the host to quit.
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void PlayOnNewGameShowsTheStory()
	{
		TestGame.Fresh();
		TestGame.Restart("menu");
		Run("click PlayBtn");
		Assert.Equal("story", Host.SceneName);
	}

	[Fact]
	public void PlayPastEpisodeThreeNeedsTheFullGame()
	{
		StartAtStory(3);
		// At story 3 Play shows the buy panel and stays on the menu.
		Assert.Contains("panel PanelBuy shown", Run("click PlayBtn", "show"));
		Assert.Equal("menu", Host.SceneName);
		Assert.False(RenlatiaLife.GameIsFullCache);
	}

	[Fact]
	public void StoreReceiptFoundAtStartOpensTheFullGame()
	{
		StartAtStory(3);
		// MarkPaidForTest puts a receipt in the test store before the menu starts, so the start-up
		// check finds it.
		UnityEngine.Purchasing.Store.MarkPaidForTest("renlatia.fullgame");
		Player.Start("menu");
		Run("click PlayBtn");
		Assert.Equal("story", Host.SceneName);
	}

	[Fact]
	public void FailedPurchaseShowsTheMessageAndFreesTheBuyButton()
	{
		StartAtStory(4);
		// Restore fails with no receipt and shows the message.
		Assert.Contains("LogTxt: Restore failed", Run("click PlayBtn", "click RestoreBtn", "show"));
		var shown = Run("click BuyBtn", "show");
		Assert.Contains("LogTxt: Purchase of", shown);
		Assert.Contains("button BuyBtn\n", shown.Replace("\r", ""));
		Assert.False(RenlatiaLife.GlobalData.GameFull);
	}
}
