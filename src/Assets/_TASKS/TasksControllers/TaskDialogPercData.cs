using UnityEngine;

/// <summary>
/// A dialog speaker: PercIndex (-1 Rich, -2 Jack, above 0 a world's character), its name and portrait.
/// </summary>
public class TaskDialogPercData
{
  /// <summary>
  /// The two hero indexes are filled in by TaskController.GetPercData.
  /// </summary>
  public int PercIndex;
  public string PercName;
  public Sprite Pic;
}
