/*
 * Seventeen int constants valued 0 to 16, each equal to the number in its name, so code can use
 * these names instead of raw indices. Adding an item means taking the next free number in this
 * sequence.
 */
namespace Stores
{
    /// <summary>
    /// Inventory items of world 1: index into TaskController.InventoryItemsPics (the number in the name).
    /// </summary>
    public static class ItemsDTO
    {
        public const int World1Item0Nothing = 0;
        public const int World1Item1Fish = 1;
        public const int World1Item2FishingRod = 2;
        public const int World1Item3FarmBackKey = 3;
        public const int World1Item4DocsForFarm = 4;
        public const int World1Item5PenForSheepKey = 5;
        public const int World1Item6FarmKey = 6;
        public const int World1Item7BattalionPass = 7;
        public const int World1Item8FarmSuitKey = 8;
        public const int World1Item9ArmyTicket = 9;
        public const int World1Item10Milk = 10;
        public const int World1Item11BataHelmet = 11;
        public const int World1Item12HelmetOfObedience = 12;
        public const int World1Item13BataHelmetKey = 13;
        public const int World1Item14KeyForMarket = 14;
        public const int World1Item15KeyForCastle = 15;
        public const int World1Item16SheepWool = 16;
    }
}
