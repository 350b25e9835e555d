/// <summary>
/// Both heroes' places and the hero being played (UserStateData.HeroDatasChanges, saved in sl.zld).
/// </summary>
public class TaskHeroDatasChanges
{
  public UserStateData.HeroTypes CurrentHeroPlay { get; set; }
  public TaskDialogHeroChanges Hero1Changes { get; private set; }
  public TaskDialogHeroChanges Hero2Changes { get; private set; }

  /// <summary>
  /// Both places start as new records: position (0, 0), every exit closed and no flags set.
  /// </summary>
  public TaskHeroDatasChanges(UserStateData.HeroTypes currentHeroPlay)
  {
    CurrentHeroPlay = currentHeroPlay;
    Hero1Changes = new TaskDialogHeroChanges();
    Hero2Changes = new TaskDialogHeroChanges();
  }
}
