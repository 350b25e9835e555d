using UnityEngine;

/// <summary>
/// An item given to (ForHero) or taken from a hero by a dialog. Position: where the item appears
/// (Vector3.zero: at the hero).
/// </summary>
public class TaskDialogInventoryChange
{
  /// <summary>
  /// True means TaskCompleted adds the item and false means it removes it. InventoryIndex also
  /// picks the sprite from TaskController.InventoryItemsPics, so it must be in that list's range.
  /// </summary>
  public bool ForHero { get; private set; }
  public UserStateData.HeroTypes HeroType { get; private set; }
  public int WorldNum { get; private set; }
  public int InventoryIndex { get; private set; }
  public Vector3 Position { get; private set; }

  /// <summary>
  /// The item appears at the hero.
  /// </summary>
  public TaskDialogInventoryChange(bool forHero, UserStateData.HeroTypes heroType, int worldNum, int inventoryIndex)
    : this(forHero, heroType, worldNum, inventoryIndex, Vector3.zero)
  {
  }

  public TaskDialogInventoryChange(bool forHero, UserStateData.HeroTypes heroType, int worldNum, int inventoryIndex, Vector3 position)
  {
    ForHero = forHero;
    HeroType = heroType;
    WorldNum = worldNum;
    InventoryIndex = inventoryIndex;
    Position = position;
  }
}
