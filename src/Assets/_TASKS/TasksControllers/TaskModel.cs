/// <summary>
/// State of one task point of a world (kept in TaskData, saved in tsk.zld).
/// The Change...() methods do not change the task: they return a change record
/// (TaskDialogTaskForEnable) that TaskController.TaskCompleted applies when the dialog ends.
/// </summary>
public class TaskModel
{
  /// <summary>
  /// Holds one task point's world, index, type, quest number and active and highlight flags.
  /// ChangeTaskTypeDo and ChangeQuestDo write a value at once. Each Change method copies all six
  /// current values into a new record, replacing only the values passed in, so every record carries
  /// the task's full state as read at the time of the call.
  /// </summary>
  public int WorldNum { get; private set; }
  public int TaskIndex { get; private set; }
  public short QuestNum { get; set; }
  public TaskTypes TaskType { get; private set; }
  public bool IsActive { get; set; }
  public bool IsHightLight { get; set; }

  public TaskModel(int worldNum, int taskIndex, TaskTypes taskType, bool isActive, bool isHightLight)
  {
    WorldNum = worldNum;
    TaskIndex = taskIndex;
    TaskType = taskType;
    IsActive = isActive;
    IsHightLight = isHightLight;
    // Every new task starts with quest 0 until ChangeQuestDo or a record sets another.
    QuestNum = 0;
  }

  /// <summary>
  /// Unlike ChangeTaskType, this writes the type immediately.
  /// </summary>
  public void ChangeTaskTypeDo(TaskTypes taskType)
  {
    TaskType = taskType;
  }

  public void ChangeQuestDo(short questNum)
  {
    QuestNum = questNum;
  }

  #region Change records
  /// <summary>
  /// Copies the current state unchanged: a task with IsActive true and IsHightLight false gives
  /// Enable true and HighLight false.
  /// </summary>
  public TaskDialogTaskForEnable ChangeNone()
  {
    return new TaskDialogTaskForEnable(WorldNum, TaskIndex, TaskType, QuestNum, IsActive, IsHightLight);
  }

  public TaskDialogTaskForEnable ChangeEnable(bool enable)
  {
    return new TaskDialogTaskForEnable(WorldNum, TaskIndex, TaskType, QuestNum, enable, IsHightLight);
  }

  public TaskDialogTaskForEnable ChangeHightLight(bool hightLight)
  {
    return new TaskDialogTaskForEnable(WorldNum, TaskIndex, TaskType, QuestNum, IsActive, hightLight);
  }

  public TaskDialogTaskForEnable ChangeQuest(short questNum)
  {
    return new TaskDialogTaskForEnable(WorldNum, TaskIndex, TaskType, questNum, IsActive, IsHightLight);
  }

  public TaskDialogTaskForEnable ChangeTaskType(TaskTypes taskType)
  {
    return new TaskDialogTaskForEnable(WorldNum, TaskIndex, taskType, QuestNum, IsActive, IsHightLight);
  }

  /// <summary>
  /// One record replaces both flags; two records built from the same state would each keep the
  /// other flag's old value.
  /// </summary>
  public TaskDialogTaskForEnable ChangeEnableAndHightLight(bool enable, bool hightLight)
  {
    return new TaskDialogTaskForEnable(WorldNum, TaskIndex, TaskType, QuestNum, enable, hightLight);
  }

  public TaskDialogTaskForEnable ChangeEnableAndHightLightAndType(bool enable, bool hightLight, TaskTypes taskType)
  {
    return new TaskDialogTaskForEnable(WorldNum, TaskIndex, taskType, QuestNum, enable, hightLight);
  }
  #endregion
}
