using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Result of TaskController.DoTaskDialog: the dialog lines to show and everything the dialog changes,
/// applied by TaskController.TaskCompleted when the dialog ends (if IsSuccess).
/// </summary>
public class TaskDialogData
{
  public bool IsSuccess;
  public bool DoDark;
  /// <summary>true: TaskCompleted does not save tasks and user state (quests are saved when they change).</summary>
  public bool NotSaveProccess;

  /// <summary>
  /// Bribe is money to spend, StoryNum a story to play, and ChangeEpisodeNum the new episode. Each
  /// is applied only when above 0.
  /// </summary>
  public int Bribe;
  public int StoryNum;
  public int ChangeEpisodeNum;

  /// <summary>Bubble of a speaker that is not a hero (Vector3.zero: next to the hero).</summary>
  public bool BubbleLookToRight;
  public Vector3 BubblePerces;

  public List<TaskDialogMsg> DialogMsgs { get; private set; }
  public List<TaskDialogTaskForEnable> TasksForEnable { get; private set; }
  public List<TaskDialogInventoryChange> InventoryChanges { get; private set; }

  public TaskDialogBigQuestChange BigQuestChange1 { get; private set; }
  public TaskDialogBigQuestChange BigQuestChange2 { get; private set; }

  public TaskDialogHeroChanges Hero1Changes { get; private set; }
  public TaskDialogHeroChanges Hero2Changes { get; private set; }
  public TaskDialogCurrentHeroChange CurrentHero { get; private set; }

  /// <summary>
  /// Every list and change record starts empty, so a dialog sets only what it changes.
  /// </summary>
  public TaskDialogData()
  {
    DialogMsgs = new List<TaskDialogMsg>();
    TasksForEnable = new List<TaskDialogTaskForEnable>();
    InventoryChanges = new List<TaskDialogInventoryChange>();

    BigQuestChange1 = new TaskDialogBigQuestChange();
    BigQuestChange2 = new TaskDialogBigQuestChange();

    Hero1Changes = new TaskDialogHeroChanges();
    Hero2Changes = new TaskDialogHeroChanges();
    CurrentHero = new TaskDialogCurrentHeroChange();
  }

  /// <summary>Adds the next line of the dialog (steps are numbered from 0); percIndex -1 Rich, -2 Jack, else a world's character.</summary>
  public void AddDialogMsg(int percIndex, string message)
  {
    AddDialogMsg(percIndex, message, Vector3.zero, false);
  }

  /// <summary>A line with the hero's bubble at bubblePos (Vector3.zero: next to the hero).</summary>
  public void AddDialogMsg(int percIndex, string message, Vector3 bubblePos, bool bubbleLookToRight)
  {
    // DialogStep is the count before adding, so the first line is 0 and the second is 1.
    DialogMsgs.Add(new TaskDialogMsg(DialogMsgs.Count, percIndex, message, bubblePos, bubbleLookToRight));
  }

  /// <summary>The game is saved when the dialog's changes are applied.</summary>
  public void SaveGame()
  {
    // A new record already has false here, so this only undoes an earlier true.
    NotSaveProccess = false;
  }
}

/// <summary>One line of a task dialog.</summary>
public class TaskDialogMsg
{
  public int DialogStep { get; private set; }
  public int PercIndexForTalk { get; private set; }
  public string Message { get; private set; }
  public bool BubbleLookToRight { get; private set; }
  public Vector3 BubbleHeroes { get; private set; }

  public TaskDialogMsg(int dialogStep, int percIndexForTalk, string message, Vector3 bubbleHeroes, bool bubbleLookToRight)
  {
    DialogStep = dialogStep;
    PercIndexForTalk = percIndexForTalk;
    Message = message;
    BubbleHeroes = bubbleHeroes;
    BubbleLookToRight = bubbleLookToRight;
  }
}

/// <summary>A big quest the dialog shows as new or marks as completed.</summary>
public class TaskDialogBigQuestChange
{
  public bool HasChanging { get; private set; }
  public bool ChangingNew { get; private set; }
  public bool IsNew { get; private set; }
  public bool ChangingCompleted { get; private set; }
  public short BigQuestNum { get; private set; }

  /// <summary>
  /// SetAsNew and SetAsCompleted share BigQuestNum. Calling both on one change uses the last number
  /// for both actions.
  /// </summary>
  public void SetAsNew(short bigQuestNum)
  {
    HasChanging = true;
    ChangingNew = true;
    IsNew = true;
    BigQuestNum = bigQuestNum;
  }

  public void SetAsCompleted(short bigQuestNum)
  {
    HasChanging = true;
    ChangingCompleted = true;
    BigQuestNum = bigQuestNum;
  }
}

/// <summary>The hero the player controls after the dialog.</summary>
public class TaskDialogCurrentHeroChange
{
  public bool HasChanges { get; private set; }
  public UserStateData.HeroTypes CurrentHero { get; private set; }

  /// <summary>
  /// Without a call, TaskCompleted keeps the current hero.
  /// </summary>
  public void Change(UserStateData.HeroTypes hero)
  {
    HasChanges = true;
    CurrentHero = hero;
  }
}
