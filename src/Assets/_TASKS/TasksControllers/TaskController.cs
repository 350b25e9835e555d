/*
 * Base MonoBehaviour for a level's task logic: Init stores the LevelContoller through which later
 * calls route scenery and hero changes, and sets the world number to 0. DoTaskDialog builds a
 * TaskDialogData describing the outcome of using a task, and TaskCompleted applies it in a fixed
 * order: big-quest flags, hero moves, inventory, money, story, episode, task enable and highlight
 * states, then saving. Progress lives in the static RenlatiaLife stores (UserState, UserQuests,
 * Tasks), which several methods read or write. The virtual members are hooks whose base versions
 * return placeholders or do nothing.
 */
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using IxradexFramework.Helpers;
using IxradexFramework.FileSystem;

public class TaskController : MonoBehaviour
{
  /// <summary>
  /// Base Init sets this to 0; WorldNum() exposes it, NewInventoryObjectForHeroAnimation compares
  /// against it and TaskCompleted passes it to SaveTaskWorldOnly.
  /// </summary>
  protected int _worldNum;
  private LevelContoller _levelController;

  public Sprite PercHeroPic;
  public Sprite PercHeroJackPic;
  public Sprite PercNonePic;

  [Space]
  public GameObject ObjectWithItems;

  [Space]
  public List<Sprite> InventoryItemsPics;

  /// <summary>
  /// Must run before any member that uses _levelController, such as InitItemObjects,
  /// NewInventoryObjectForHeroAnimation or TaskCompleted, or those calls hit a null reference.
  /// </summary>
  public virtual void Init(LevelContoller levelController)
  {    
    _levelController = levelController;
    _worldNum = 0;
  }

  /// <summary>
  /// Walks only the direct children of ObjectWithItems; each child with an ItemLogic is initialised
  /// and then hidden if that item, for the given world, is already in the trash or in either hero's
  /// inventory. It uses the worldNum argument, not _worldNum.
  /// </summary>
  public void InitItemObjects(int worldNum)
  {
    foreach (Transform item in ObjectWithItems.transform)
    {
      ItemLogic itemLogic = item.GetComponent<ItemLogic>();
      if (itemLogic == null) continue;

      itemLogic.Init(_levelController);

      // The checks short-circuit: Hero1's inventory is looked at only when the item is not in the
      // trash, and Hero2's only when neither earlier check matched.
      bool removeIt = RenlatiaLife.UserState.HasItemInTrash(worldNum, itemLogic.ItemIndex);
      if (!removeIt)
      {
        removeIt = RenlatiaLife.UserState.HasHeroInventory(worldNum, UserStateData.HeroTypes.Hero1, itemLogic.ItemIndex);
      }
      if (!removeIt)
      {
        removeIt = RenlatiaLife.UserState.HasHeroInventory(worldNum, UserStateData.HeroTypes.Hero2, itemLogic.ItemIndex);
      }
      if (removeIt)
      {
        itemLogic.JustHide();
      }
    }
  }

  public virtual void InitSmartObjects()
  {
  }

  /// <summary>
  /// Called at the very end of TaskCompleted with withAnimationAndSound true; the base version does
  /// nothing.
  /// </summary>
  protected virtual void TaskCompletedDoResort(TaskModel taskModel, bool withAnimationAndSound = false)
  {
  }

  public int WorldNum()
  {
    return _worldNum;
  }

  public LevelContoller GetLevelContoller()
  {
    return _levelController;
  }

  public virtual TaskLevelTitles GetWorldTitles()
  {
    return new TaskLevelTitles()
    {
      Title = RenlatiaLife.GetString("World", "Мир"),
      Desc = RenlatiaLife.GetString("D", "Д")
    };
  }

  /// <summary>
  /// Default start has both heroes at (0, 0) with all four movement directions blocked, and Hero1
  /// passed to the constructor.
  /// </summary>
  public virtual TaskHeroDatasChanges GetHeroStartedChanges()
  {
    var heroDatasChanges = new TaskHeroDatasChanges(UserStateData.HeroTypes.Hero1);
    heroDatasChanges.Hero1Changes.Position = new Vector2(0, 0);
    heroDatasChanges.Hero1Changes.CanMoveUp = false;
    heroDatasChanges.Hero1Changes.CanMoveRight = false;
    heroDatasChanges.Hero1Changes.CanMoveDown = false;
    heroDatasChanges.Hero1Changes.CanMoveLeft = false;
    heroDatasChanges.Hero2Changes.Position = new Vector2(0, 0);
    heroDatasChanges.Hero2Changes.CanMoveUp = false;
    heroDatasChanges.Hero2Changes.CanMoveRight = false;
    heroDatasChanges.Hero2Changes.CanMoveDown = false;
    heroDatasChanges.Hero2Changes.CanMoveLeft = false;
    return heroDatasChanges;
  }

  public virtual void BeforeTaskDialog(TaskModel taskModel)
  {
  }

  public virtual void AfterTaskDialog(TaskModel taskModel)
  {
  }

  /// <summary>
  /// Acts only when the change belongs to this controller's world. InventoryIndex picks a sprite
  /// from InventoryItemsPics, so an index outside that list throws ArgumentOutOfRangeException;
  /// ForHero chooses GenerateItem, otherwise GenerateRemoveItem.
  /// </summary>
  public void NewInventoryObjectForHeroAnimation(TaskDialogInventoryChange inventObj)
  {
    if (inventObj.WorldNum == WorldNum())
    {
      if (inventObj.ForHero)
      {
        _levelController.GenerateItem(inventObj.Position, InventoryItemsPics[inventObj.InventoryIndex]);
      }
      else
      {
        _levelController.GenerateRemoveItem(inventObj.Position, InventoryItemsPics[inventObj.InventoryIndex]);
      }
    }
  }

  public Sprite GetInventoryItemPic(int itemIndex)
  {
    return InventoryItemsPics[itemIndex];
  }

  public virtual string GetInventoryItemTitle(int itemIndex)
  {
    return string.Empty;
  }

  /// <summary>
  /// The two hero indices are answered here with fixed names and pictures; every other index goes
  /// to the virtual GetLevelPercData, so subclasses describe only the other characters.
  /// </summary>
  public TaskDialogPercData GetPercData(int percIndex)
  {
    if (percIndex == LevelContoller.C_SELF_NUMBER)
    {
      return new TaskDialogPercData()
      {
        PercIndex = LevelContoller.C_SELF_NUMBER,
        PercName = RenlatiaLife.GetString("Rich", "Рич"),
        Pic = PercHeroPic
      };
    }
    else if (percIndex == LevelContoller.C_NOT_SELF_NUMBER)
    {
      return new TaskDialogPercData()
      {
        PercIndex = LevelContoller.C_NOT_SELF_NUMBER,
        PercName = RenlatiaLife.GetString("Jack", "Иван"),
        Pic = PercHeroJackPic
      };
    }
    return GetLevelPercData(percIndex);
  }

  protected int HeroIndex(UserStateData.HeroTypes heroType)
  {
    // Any hero type other than Hero1 maps to the not-self index.
    return heroType == UserStateData.HeroTypes.Hero1 ? LevelContoller.C_SELF_NUMBER : LevelContoller.C_NOT_SELF_NUMBER;
  }

  protected virtual TaskDialogPercData GetLevelPercData(int percIndex)
  {
    return new TaskDialogPercData()
    {
      PercIndex = percIndex,
      PercName = RenlatiaLife.GetString("Man", "Чепушило"),
      Pic = PercNonePic
    };
  }

  /// <summary>
  /// The base dialog always succeeds: quest 0 gives two lines (speaker 1, then the hero), any
  /// positive quest one hero line, and a negative quest or a non-Dialog task none. In every case
  /// QuestNum is then incremented, so 0 becomes 1 and the next call takes the positive branch.
  /// </summary>
  public virtual TaskDialogData DoTaskDialog(TaskModel taskModel, UserStateData.HeroTypes heroType)
  {
    var questNum = taskModel.QuestNum;

    var dialogData = new TaskDialogData();
    dialogData.IsSuccess = true;

    dialogData.DoDark = false;
    dialogData.NotSaveProccess = false;

    if (taskModel.TaskType == TaskTypes.Dialog)
    {
      if (questNum == 0)
      {      
        dialogData.AddDialogMsg(1, RenlatiaLife.GetString(
          "Hello..", 
          "Привет.."));

        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString(
          "Ok", 
          "Хорошо"));
      }
      else if (questNum > 0)
      {
        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString(
          "Well..",
          "Нечего тут делать, надо искать.."));
      }
    }

    if (dialogData.IsSuccess)
    {
      taskModel.QuestNum++;
      // Queues this task to be disabled and un-highlighted; the entry takes effect only when
      // TaskCompleted processes TasksForEnable.
      dialogData.TasksForEnable.Add(taskModel.ChangeEnableAndHightLight(false, false));
    }

    return dialogData;
  }

  /// <summary>
  /// Applies a finished dialog. Any big-quest change sets haveFileChanges, which forces saving even
  /// when NotSaveProccess is true and also adds the quest file to the save.
  /// </summary>
  public void TaskCompleted(TaskDialogData dialogData, TaskModel taskModel)
  {
    var levelContoller = GetLevelContoller();
    var haveFileChanges = false;

    #region Changes Big Quests
    if (dialogData.BigQuestChange1.HasChanging)
    {
      haveFileChanges = true;
      if (dialogData.BigQuestChange1.ChangingNew)
      {
        RenlatiaLife.UserQuests.SetShowState(dialogData.BigQuestChange1.BigQuestNum, dialogData.BigQuestChange1.IsNew);
      }
      if (dialogData.BigQuestChange1.ChangingCompleted)
      {
        RenlatiaLife.UserQuests.SetCompletedState(dialogData.BigQuestChange1.BigQuestNum);
      }
    }
    if (dialogData.BigQuestChange2.HasChanging)
    {
      haveFileChanges = true;
      if (dialogData.BigQuestChange2.ChangingNew)
      {
        RenlatiaLife.UserQuests.SetShowState(dialogData.BigQuestChange2.BigQuestNum, dialogData.BigQuestChange2.IsNew);
      }
      if (dialogData.BigQuestChange2.ChangingCompleted)
      {
        RenlatiaLife.UserQuests.SetCompletedState(dialogData.BigQuestChange2.BigQuestNum);
      }
    }
    #endregion

    #region Changes Heroes
    levelContoller.Hero1TaskChangePos(dialogData.Hero1Changes);
    levelContoller.Hero2TaskChangePos(dialogData.Hero2Changes);
    if (dialogData.CurrentHero.HasChanges)
    {
      levelContoller.ChangeCurrentHeroWithAnim(dialogData.CurrentHero.CurrentHero);
    }
    // Uses the same condition as the save block below, so recorded save positions and written
    // files stay in step.
    if ((haveFileChanges || !dialogData.NotSaveProccess) && !levelContoller.TimerIsGoing())
    {
      levelContoller.HeroChangeCurrentIfAnotherForSave();
      levelContoller.HeroesTaskChangePosForSave(
        dialogData.Hero1Changes,
        UserStateData.HeroTypes.Hero1);

      levelContoller.HeroesTaskChangePosForSave(
        dialogData.Hero2Changes,
        UserStateData.HeroTypes.Hero2);
    }
    #endregion

    #region Changes InventoryChanges

    // Changes are applied in list order; ForHero adds to the given hero's inventory for that
    // world, otherwise it removes from it.
    foreach (var inventObj in dialogData.InventoryChanges)
    {
      if (inventObj.ForHero)
      {
        RenlatiaLife.UserState.InventoryAdd(inventObj.WorldNum, inventObj.HeroType, inventObj.InventoryIndex);
      }
      else
      {
        RenlatiaLife.UserState.InventoryRemove(inventObj.WorldNum, inventObj.HeroType, inventObj.InventoryIndex);
      }
    }
    #endregion

    #region Changes Buys

    // Zero or negative bribes spend nothing.
    if (dialogData.Bribe > 0)
    {
      RenlatiaLife.UserState.MoneySpend(dialogData.Bribe);
    }
    #endregion

    #region Changess Stories

    // StoryNum and ChangeEpisodeNum use 0 to mean no change, since only positive values are
    // applied.
    if (dialogData.StoryNum > 0)
    {
      RenlatiaLife.UserState.PlayStory(dialogData.StoryNum);
    }
    #endregion

    #region ChangeEpisodeNum

    if (dialogData.ChangeEpisodeNum > 0)
    {
      RenlatiaLife.UserState.EpisodeNum = dialogData.ChangeEpisodeNum;
    }
    #endregion

    #region Changes TasksForEnable

    // Entries whose task cannot be found are skipped; for the rest, type and quest number are set
    // first, then the level controller receives the enable and highlight state.
    foreach (var taskFE in dialogData.TasksForEnable)
    {
      var taskModelForChanges = RenlatiaLife.Tasks.GetTaskModel(taskFE.World, taskFE.TaskIndex);
      if (taskModelForChanges == null) continue;

      taskModelForChanges.ChangeTaskTypeDo(taskFE.TaskType);
      taskModelForChanges.ChangeQuestDo(taskFE.QuestNum);

      levelContoller.TaskSetEnable(taskFE.Enable, taskModelForChanges);
      levelContoller.TaskHighLight(taskFE.HighLight, taskModelForChanges);
    }
    #endregion

    #region Save

    //После прекращения анимаций, все файлы с прогрессом будут сохраняться в файл
    if ((haveFileChanges || !dialogData.NotSaveProccess) && !levelContoller.TimerIsGoing())
    {
      // The quest file is written only when a big quest changed; task world and user state are
      // written whenever this block runs.
      RenlatiaLife.SaveTaskWorldOnly(_worldNum, false);
      RenlatiaLife.SaveUserStateOnly();
      if (haveFileChanges)
      {
        RenlatiaLife.SaveUserQuestsOnly();
      }
    }
    #endregion

    // The resort hook and TaskActonEndAfter run after the save block, whether or not a save took
    // place.
    TaskCompletedDoResort(taskModel, withAnimationAndSound: true);
    levelContoller.TaskActonEndAfter(dialogData);
  }
}
