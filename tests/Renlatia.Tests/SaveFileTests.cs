/*
 * Checks the game's save files by writing progress through RenlatiaLife, restarting and reading it
 * back, and by editing the files directly with FileManager. SavedValues is a FileManagedClass that
 * only holds the raw list of FileManagerData, so Load fills it with a file's values in order and
 * Save writes that list back as it is. ReadGlobalFile and EditGlobalFile use it on gld.zld. The
 * edited cases are a user-state file one value short, check values that do not match, and an older
 * file version.
 */
using System.Collections.Generic;
using System.IO;
using IxradexFramework.FileSystem;
using Stores;
using UnityEngine;
using Xunit;

// The save files (gld.zld, sl.zld, tsk.zld, beq.zld) as the game writes and reads them through RenlatiaLife.
public class SaveFileTests
{
	// The values of one saved object as the file holds them.
	private class SavedValues : FileManagedClass
	{
		/// <summary>
		/// The file's values by position; the index into this list is the index EditGlobalFile
		/// takes.
		/// </summary>
		public List<FileManagerData> Datas;

		public override List<FileManagerData> ConvertToSaveData()
		{
			return Datas;
		}

		public override void LoadFromSaveData(List<FileManagerData> datas)
		{
			Datas = datas;
		}
	}

	private static List<FileManagerData> ReadGlobalFile()
	{
		var values = new SavedValues();
		FileManager.Load("gld.zld", new List<FileManagedClass> { values });
		return values.Datas;
	}

	// Rewrites value `index` of the global file (0 FileVersion, 4 and 7 the check numbers).
	private static void EditGlobalFile(int index, int newValue)
	{
		var values = new SavedValues { Datas = ReadGlobalFile() };
		// Keeps the stored DataType and swaps only the value.
		values.Datas[index] = new FileManagerData(values.Datas[index].DataType, newValue);
		FileManager.Save("gld.zld", new List<FileManagedClass> { values });
	}

	private static string DataFile(string name)
	{
		return Path.Combine(Application.persistentDataPath, name);
	}

	[Fact]
	public void ProgressSavedByTheGameComesBackAfterARestart()
	{
		TestGame.Fresh();
		TestGame.Restart("menu");

		// A wide spread of user state is set here, and each field is checked again after the
		// restart.
		var user = RenlatiaLife.UserState;
		user.GoNextWorld();
		user.PlayStory(4);
		user.EpisodeNum = 3;
		user.MoneySpend(1500);
		user.InventoryAdd(1, UserStateData.HeroTypes.Hero1, ItemsDTO.World1Item7BattalionPass);
		user.InventoryRemove(1, UserStateData.HeroTypes.Hero2, ItemsDTO.World1Item3FarmBackKey);
		user.HeroDatasChanges.CurrentHeroPlay = UserStateData.HeroTypes.Hero2;
		var hero1 = user.HeroDatasChanges.Hero1Changes;
		hero1.HasChangePosition = true;
		hero1.Position = new Vector2(12f, -120f);
		hero1.CanMoveDown = true;
		user.HeroDatasChanges.Hero2Changes.Position = new Vector2(-30f, -82.5f);
		user.HeroDatasChanges.Hero2Changes.CanMoveLeft = true;

		var fish = RenlatiaLife.Tasks.GetTaskModel(TasksDTO.World1, TasksDTO.World1Task7TheFish);
		fish.QuestNum = 3;
		fish.ChangeTaskTypeDo(TaskTypes.Action);
		fish.IsActive = false;
		RenlatiaLife.Tasks.GetTaskModel(TasksDTO.World1, TasksDTO.World1Task2HillmanBlockedWay).IsHightLight = true;

		RenlatiaLife.UserQuests.SetShowState(TaskBigs.E1_GotoFarm, true);
		RenlatiaLife.UserQuests.SetShowState(TaskBigs.E1_BringFish, true);
		RenlatiaLife.UserQuests.SetShowState(TaskBigs.E1_TalkMayor1, false);
		RenlatiaLife.UserQuests.SetCompletedState(TaskBigs.E1_GotoFarm);

		RenlatiaLife.OnBuy10Lives(); // the store's success: full game, saved
		RenlatiaLife.SaveGame();

		// Restart clears RenlatiaLife's static state, so everything below is read back from the
		// files.
		TestGame.Restart("menu");

		user = RenlatiaLife.UserState;
		Assert.Equal(2, user.WorldNum);
		Assert.True(user.InStory);
		Assert.Equal(4, user.StoryNum);
		Assert.Equal(3, user.EpisodeNum);
		// The money of a new game less the 1500 spent.
		Assert.Equal(980000 - 1500, user.TotalMoney);
		Assert.True(user.HasHeroInventory(1, UserStateData.HeroTypes.Hero1, ItemsDTO.World1Item7BattalionPass));
		Assert.False(user.HasHeroInventory(1, UserStateData.HeroTypes.Hero2, ItemsDTO.World1Item3FarmBackKey));
		// The removed item is kept in the trash.
		Assert.True(user.HasItemInTrash(1, ItemsDTO.World1Item3FarmBackKey));
		Assert.Equal(UserStateData.HeroTypes.Hero2, user.HeroDatasChanges.CurrentHeroPlay);
		hero1 = user.HeroDatasChanges.Hero1Changes;
		// CanMoveUp was never set, so it must come back false.
		Assert.True(hero1.HasChangePosition && hero1.CanMoveDown && !hero1.CanMoveUp);
		Assert.Equal(new Vector2(12f, -120f), hero1.Position);
		Assert.Equal(new Vector2(-30f, -82.5f), user.HeroDatasChanges.Hero2Changes.Position);
		Assert.True(user.HeroDatasChanges.Hero2Changes.CanMoveLeft);

		fish = RenlatiaLife.Tasks.GetTaskModel(TasksDTO.World1, TasksDTO.World1Task7TheFish);
		Assert.Equal(3, fish.QuestNum);
		Assert.Equal(TaskTypes.Action, fish.TaskType);
		Assert.False(fish.IsActive);
		Assert.True(RenlatiaLife.Tasks.GetTaskModel(TasksDTO.World1, TasksDTO.World1Task2HillmanBlockedWay).IsHightLight);
		// A task never touched keeps quest 0.
		Assert.Equal(0, RenlatiaLife.Tasks.GetTaskModel(TasksDTO.World1, TasksDTO.World1Task1MiraleMeeting).QuestNum);

		var showed = new List<short>();
		RenlatiaLife.UserQuests.GetShowedNums(showed);
		// The list holds BringFish and TalkMayor1 in this order, and not GotoFarm, which was
		// marked completed.
		Assert.Equal(new short[] { TaskBigs.E1_BringFish, TaskBigs.E1_TalkMayor1 }, showed);
		Assert.Equal(TaskBigs.E1_GotoFarm, RenlatiaLife.UserQuests.GetLastCompletedNum());

		Assert.True(RenlatiaLife.GlobalData.GameFull);
		Assert.False(RenlatiaLife.GlobalData.IsNewGame);
	}

	[Fact]
	public void AUserStateFileWithoutTheWorldNumberStillLoads()
	{
		TestGame.Fresh();
		TestGame.Restart("menu");
		RenlatiaLife.PlayStory(3);
		RenlatiaLife.SaveGame();
		var values = new SavedValues();
		FileManager.Load("sl.zld", new List<FileManagedClass> { values });
		// Drops the file's last value; after the restart the story number still loads and the
		// world number comes back as 1.
		values.Datas.RemoveAt(values.Datas.Count - 1);
		FileManager.Save("sl.zld", new List<FileManagedClass> { values });

		TestGame.Restart("menu");

		Assert.Equal(3, RenlatiaLife.UserState.StoryNum);
		Assert.Equal(1, RenlatiaLife.UserState.WorldNum);
	}

	[Fact]
	public void AGlobalFileWhoseCheckNumbersDoNotAddUpLeavesTheGameUnpaid()
	{
		TestGame.Fresh();
		TestGame.Restart("menu");
		RenlatiaLife.OnBuy10Lives();

		var p1 = (int)ReadGlobalFile()[4].DataValue;
		// Value 7 is set to 193 - p1 + 1, so values 4 and 7 add up to 194 whatever p1 holds.
		EditGlobalFile(7, 193 - p1 + 1);
		TestGame.Restart("menu");

		Assert.False(RenlatiaLife.GlobalData.GameFull);
	}

	[Fact]
	public void AGlobalFileOfAnOlderVersionIsDeletedAndWrittenAnew()
	{
		TestGame.Fresh();
		TestGame.Restart("menu");
		RenlatiaLife.PlayStory(5);
		RenlatiaLife.OnBuy10Lives();
		var version = RenlatiaLife.GlobalData.FileVersion;

		// Writes a file version one below the current one.
		EditGlobalFile(0, version - 1);
		TestGame.Restart("menu");

		// After the restart the file on disk carries the current version again.
		Assert.Equal(version, (int)ReadGlobalFile()[0].DataValue);
		Assert.Equal(1, RenlatiaLife.UserState.StoryNum); // the older version's progress is not read
		Assert.True(RenlatiaLife.GlobalData.GameFull);   // the purchase is kept in the new file
	}
}
