/*
 * Checks the story scene: the panel shown for the saved story number in the saved language, Next
 * and the back key both going to the level, and the last episode needing a second Next after its
 * animation before it saves and returns to the menu. StartStory saves the language and story
 * number from the menu, then loads the story scene.
 */
using IxradexFramework;
using UnityEngine;
using Xunit;
using static TestGame;

public class StoryTests
{
	private static void StartStory(int storyNum, GameLanguages language)
	{
		TestGame.Fresh();
		TestGame.Restart("menu");
		RenlatiaLife.SetLanguage(language);
		RenlatiaLife.PlayStory(storyNum);
		RenlatiaLife.SaveGame();
		TestGame.Restart("story");
	}

	[Fact]
	public void ShowsTheEpisodeOfStoryNumInTheCurrentLanguage()
	{
		StartStory(2, GameLanguages.Russian);
		var shown = Run("show");
		Assert.Contains("panel PanelStory2 shown", shown);
		Assert.DoesNotContain("panel PanelStory1", shown);
		Assert.Contains("Story1Text1: Иван нарушил закон", shown);
		Assert.Contains("NextBtnTxt: Далее", shown);
	}

	[Fact]
	public void NextGoesToTheLevel()
	{
		StartStory(1, GameLanguages.English);
		Run("click NextBtn");
		Assert.Equal("level", Host.SceneName);
	}

	[Fact]
	public void LastEpisodeNeedsASecondNextAfterItsAnimationThenSavesAndGoesToTheMenu()
	{
		StartStory(8, GameLanguages.English);
		// The second Next is clicked while the animation still runs, so it does nothing and the
		// scene stays.
		var shown = Run("click NextBtn", "show", "click NextBtn");
		Assert.Contains("PanelStory8 animation Step2", shown);
		Assert.Contains("NextBtn is not interactable", shown);
		Assert.Equal("story", Host.SceneName);
		// Money earned before the final Next is in the save that the menu restart reads: 980000 +
		// 20.
		RenlatiaLife.UserState.MoneyEarn(20);
		Run("wait 30", "click NextBtn");
		Assert.Equal("menu", Host.SceneName);
		TestGame.Restart("menu");
		Assert.Equal(980020, RenlatiaLife.UserState.TotalMoney);
	}

	[Fact]
	public void BackKeyGoesOnToTheLevel()
	{
		StartStory(3, GameLanguages.English);
		Run("key Escape");
		Assert.Equal("level", Host.SceneName);
	}
}
