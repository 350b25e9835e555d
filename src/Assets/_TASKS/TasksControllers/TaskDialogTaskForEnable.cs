/// <summary>
/// Change of one task point made by a dialog (see TaskModel.Change...()): the whole state the task
/// takes when TaskController.TaskCompleted applies it.
/// </summary>
public class TaskDialogTaskForEnable
{
  public int World;
  public int TaskIndex;
  public TaskTypes TaskType;
  public short QuestNum;
  public bool Enable;
  public bool HighLight;

  public TaskDialogTaskForEnable(int world, int taskIndex, TaskTypes taskType, short questNum, bool enable, bool highLight)
  {
    World = world;
    TaskIndex = taskIndex;
    TaskType = taskType;
    QuestNum = questNum;
    Enable = enable;
    HighLight = highLight;
  }

  /// <summary>
  /// Changes this record in place and returns it, so calls can chain after a TaskModel Change...()
  /// call.
  /// </summary>
  public TaskDialogTaskForEnable ChangeQuest(short questNum)
  {
    QuestNum = questNum;
    return this;
  }
}
