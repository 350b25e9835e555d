/*
 * Keeps the state of world 1's tasks and converts it to and from the flat FileManagerData list
 * used by FileManagedClass. The constructor fills the list with 90 default TaskModel entries;
 * LoadFromSaveData overwrites those same objects in place from saved data, and ConvertToSaveData
 * writes them out in the identical order. Other code reaches single tasks through GetTaskModel and
 * checks progress with IsTaskCompleted. The layout has no count field, so reading depends on the
 * saved list and the default list having the same length.
 */
using System.Collections.Generic;
using System.Linq;
using IxradexFramework.FileSystem;
using IxradexFramework.Helpers;

public class TaskData : FileManagedClass
{
  /// <summary>
  /// Defaults must exist before loading, because LoadFromSaveData only updates models already in
  /// the list and never creates them.
  /// </summary>
  public TaskData()
  {
    InitTasksDefault();
  }

  /// <summary>
  /// Layout: one Int32 for _justnum, then four entries per task (Int16 QuestNum, Int16 TaskType,
  /// Boolean IsActive, Boolean IsHightLight), then one Single. With the 90 default tasks that is 1
  /// + 360 + 1 = 362 entries.
  /// </summary>
  public override List<FileManagerData> ConvertToSaveData()
  {
    var retObjForSave = new List<FileManagerData>();

    retObjForSave.Add(new FileManagerData(FileManagerTypes.Int32, _justnum));

    foreach (var tModel in _tasksWorld1)
    {
      retObjForSave.Add(new FileManagerData(FileManagerTypes.Int16, tModel.QuestNum));
      // The enum is stored as a short and loading casts back through short, so TaskTypes values
      // must fit in an Int16.
      retObjForSave.Add(new FileManagerData(FileManagerTypes.Int16, (short)tModel.TaskType));
      retObjForSave.Add(new FileManagerData(FileManagerTypes.Boolean, tModel.IsActive));
      retObjForSave.Add(new FileManagerData(FileManagerTypes.Boolean, tModel.IsHightLight));
    }
    // A trailing Single from MathHelpers.GetRandomNumber(1.11f, 77.7f) closes each save, and
    // LoadFromSaveData reads it back as a float as the last entry.
    retObjForSave.Add(new FileManagerData(FileManagerTypes.Single, MathHelpers.GetRandomNumber(1.11f, 77.7f)));

    return retObjForSave;
  }

  /// <summary>
  /// Reads with one running cursor in exactly the write order, so each field must sit where it was
  /// saved. The loop length comes from the current list, not the data: a save with fewer tasks runs
  /// past the end and throws ArgumentOutOfRangeException, and one with more leaves the cursor on a
  /// task field when the trailing float is read. Each cast assumes the entry holds the type it was
  /// written with.
  /// </summary>
  public override void LoadFromSaveData(List<FileManagerData> datas)
  {
    int fInd = 0;
    _justnum = (int)datas[fInd++].DataValue;
    var tModelsCount = _tasksWorld1.Count();
    for (int tInd = 0; tInd < tModelsCount; tInd++)
    {
      _tasksWorld1[tInd].QuestNum = (short)datas[fInd++].DataValue;
      // Task type goes through ChangeTaskTypeDo, the same call TaskCompleted uses, rather than a
      // direct assignment.
      _tasksWorld1[tInd].ChangeTaskTypeDo((TaskTypes)(short)datas[fInd++].DataValue);
      _tasksWorld1[tInd].IsActive = (bool)datas[fInd++].DataValue;
      _tasksWorld1[tInd].IsHightLight = (bool)datas[fInd++].DataValue;
    }

    float chname = (float)datas[fInd++].DataValue;
  }

  #region Tasks
  /// <summary>
  /// Written and read as the first entry of every save; 83 is its value before any load.
  /// </summary>
  private int _justnum = 83;
  /// <summary>
  /// GetTaskModel searches this list; readonly fixes the reference, while its contents are cleared
  /// and refilled by InitTasksDefault.
  /// </summary>
  private readonly List<TaskModel> _tasksWorld1 = new List<TaskModel>();
  #endregion

  /// <summary>
  /// Builds the default set for world 1 with indices from 1 upwards, since taskInd is read before
  /// each post-increment. The last two constructor arguments are booleans: task 6 is the only one
  /// with the final one true, and tasks 18, 19, 20, 34, 35, 37 and 49 are the only ones with the
  /// first one false.
  /// </summary>
  private void InitTasksDefault()
  {
    int worldNum = 1;
    int taskInd = 1;

    #region 0

    worldNum = 1;
    taskInd = 1;

    #region Clean Arrays
    // Clearing first means a repeated call resets to the defaults instead of appending a second
    // set.
    _tasksWorld1.Clear();
    #endregion

    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, true));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    // Tasks 16 and 19 are the only Helper tasks; tasks 21, 22, 36, 38, 45, 46, 48 and 52 are
    // Action tasks; all others are Dialog.
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Helper, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, false, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Helper, false, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, false, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Action, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Action, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, false, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, false, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Action, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, false, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Action, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Action, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Action, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Action, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, false, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Action, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));
    // The last entry gets index 90, so valid task indices run from 1 through 90 and each save
    // holds 90 task records.
    _tasksWorld1.Add(new TaskModel(worldNum, taskInd++, TaskTypes.Dialog, true, false));

    #endregion
  }

  /// <summary>
  /// True once the task's quest number has reached the required one: with QuestNum 3, a
  /// mustQuestNum of 3 or lower gives true and 4 gives false. An index with no task gets null from
  /// GetTaskModel, and reading QuestNum then throws NullReferenceException.
  /// </summary>
  public bool IsTaskCompleted(int worldNum, int taskNum, int mustQuestNum)
  {
    TaskModel taskModel = GetTaskModel(worldNum, taskNum);
    return taskModel.QuestNum >= mustQuestNum;
  }

  public TaskModel GetTaskModel(int worldNum, int taskNum)
  {
    // Returns the first model whose TaskIndex matches, or null when none does, as for 0 or 91;
    // TaskCompleted skips such nulls.
    return _tasksWorld1.FirstOrDefault(f => f.TaskIndex == taskNum);
  }
}
