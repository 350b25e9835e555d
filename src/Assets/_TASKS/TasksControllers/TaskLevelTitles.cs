/// <summary>
/// Title and description of the current episode, shown by PanelIntroUI.
/// </summary>
public class TaskLevelTitles
{
  /// <summary>
  /// Filled by TaskController.GetWorldTitles, which a world may override.
  /// </summary>
  public string Title;
  public string Desc;
}
