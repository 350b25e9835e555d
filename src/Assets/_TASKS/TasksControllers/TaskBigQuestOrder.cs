/// <summary>
/// Sort key of a big-quest row (ActionBigQuestPlaceUI): Weight 0 for a row with a quest, 1 for an empty row
/// (QuestNum -1), so that the filled rows come first.
/// </summary>
public class TaskBigQuestOrder
{
  public int Weight { get; private set; }
  public short QuestNum { get; private set; }

  /// <summary>
  /// Pass weight 1 together with questNum -1 so that empty rows sort after filled ones.
  /// </summary>
  public TaskBigQuestOrder(int weight, short questNum)
  {
    Weight = weight;
    QuestNum = questNum;
  }
}
