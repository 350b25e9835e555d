/*
 * Holds one player's progress: world, story position, money, per-hero movement changes, two
 * four-slot hero inventories and a 100-entry trash list for world 1. ConvertToSaveData flattens
 * this state into an ordered list of typed values, and LoadFromSaveData reads the same list back
 * by position, so the two methods must keep the same order and types entry for entry. Random
 * numbers and a fixed string sit at set positions in that list. The loader reads them only to move
 * its index past them. The inventory methods change slots in place instead of adding or removing
 * entries, so the saved layout keeps a fixed length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxradexFramework.FileSystem;
using IxradexFramework.Helpers;

public class UserStateData : FileManagedClass
{
    /// <summary>
    /// Each hero has four fixed slots, and an empty slot holds -1 for both world and item. Slots
    /// are reused, never added or removed, so each list stays at four entries and the save always
    /// writes eight ints per hero.
    /// </summary>
    private List<HeroInventoryItem> _hero1Inventory = new List<HeroInventoryItem>(4);
    private List<HeroInventoryItem> _hero2Inventory = new List<HeroInventoryItem>(4);

    /// <summary>
    /// One flag for each item index 0 to 99. InventoryRemove sets a flag to true, and the list
    /// length decides how many booleans the save writes and the load reads back.
    /// </summary>
    private List<bool> _world1InventoryTrash = new List<bool>(100);

    public enum HeroTypes
    {
        /// <summary>
        /// These explicit values are what the save stores for CurrentHeroPlay, and the loader casts
        /// the stored int straight back to this enum.
        /// </summary>
        Hero1 = 1,
        Hero2 = 2
    }

    public class HeroInventoryItem
    {
        public int WorldNum;
        public int ItemIndex;
        public HeroInventoryItem(int worldNum, int itemIndex)
        {
            WorldNum = worldNum;
            ItemIndex = itemIndex;
        }
    }
    
    
    /// <summary>
    /// A plain new instance leaves this at 0, and DefaultUser sets it to 1. After that it changes
    /// only through GoNextWorld or a load with a trailing world entry.
    /// </summary>
    public int WorldNum { get; private set; }
    public bool InStory { get; set; }
    public int StoryNum { get; set; }
    public int EpisodeNum { get; set; }
    //HERO
    public bool HeroHasChanges { get; set; }
    public TaskHeroDatasChanges HeroDatasChanges { get; set; }
    public int TotalMoney { get; private set; }
    

    public string DebugData = "NOT LOADED";


    /// <summary>
    /// Only this factory creates HeroDatasChanges. GoNextWorld and LoadFromSaveData dereference it,
    /// so an instance made with the bare constructor needs it set before those calls.
    /// </summary>
    public static UserStateData DefaultUser()
    {
        return new UserStateData
        {
            WorldNum = 1,
            InStory = true,
            StoryNum = 1,
            EpisodeNum = 1,

            TotalMoney = 980000,
            HeroHasChanges = false,
            HeroDatasChanges = new TaskHeroDatasChanges(HeroTypes.Hero1)
        };
    }

    public UserStateData()
    {
        InitInventories();
    }

    private void InitInventories()
    {
        // Clearing before filling means every call leaves exactly 100 trash flags and four slots
        // per hero, whatever was there before.
        _hero1Inventory.Clear();
        _hero2Inventory.Clear();

        _world1InventoryTrash.Clear();

        for (int i = 0; i < 100; i++)
        {
            _world1InventoryTrash.Add(false);
        }
        

        for (int i = 0; i < 4; i++)
        {
           _hero1Inventory.Add(new HeroInventoryItem(-1, -1));
           _hero2Inventory.Add(new HeroInventoryItem(-1, -1));
        }
        // A new profile starts with item 3 of world 1 already in hero 2's first slot. A later load
        // overwrites all slots.
        _hero2Inventory[0].WorldNum = 1;
        _hero2Inventory[0].ItemIndex = 3;
    }

    /// <summary>
    /// worldNum plays no part in choosing the list. The returned list is the live field, so a
    /// caller's edits change this object's state, and heroType values outside Hero1 and Hero2 give
    /// null.
    /// </summary>
    public List<HeroInventoryItem> GetInventory(int worldNum, HeroTypes heroType)
    {
        switch (heroType)
        {
            case HeroTypes.Hero1:
                return _hero1Inventory;            
            case HeroTypes.Hero2:
                return _hero2Inventory;
            default:
                return null;
        }
    }

    public void MoneyEarn(int moneySumm)
    {
        // There is no range check, so a negative sum lowers the total.
        TotalMoney += moneySumm;
    }

    public void MoneySpend(int moneySumm)
    {
        // The sum is not compared with TotalMoney: spending 1000 from 600 leaves -400.
        TotalMoney -= moneySumm;
    }

    public void PlayStory(int storyNum)
    {
        InStory = true;
        StoryNum = storyNum;
    }

    public bool IsGameCompleted()
    {
        // StoryNum 7 gives false and 8 gives true, and any higher number also counts as completed.
        return StoryNum >= 8;
    }

    public void GoNextWorld()
    {
        // Each world change also clears both heroes' position-change flags and returns control to
        // Hero1, so saved positions from the old world are flagged as unchanged.
        WorldNum++;
        HeroHasChanges = false;
        HeroDatasChanges.CurrentHeroPlay = HeroTypes.Hero1;
        HeroDatasChanges.Hero1Changes.HasChangePosition = false;
        HeroDatasChanges.Hero2Changes.HasChangePosition = false;
    }

    public override List<FileManagerData> ConvertToSaveData()
    {
        // A full save holds 144 entries: 10 header values, the current hero, 7 values per hero, a
        // random float, 8 ints for hero 1, a random float, 8 ints for hero 2, 100 trash flags and
        // the world number last.
        var arrDatas = new List<FileManagerData>();

        // These random values change on every save and carry no state. They only occupy positions
        // that LoadFromSaveData skips.
        var rn = MathHelpers.GetRandomNumber(10, 98);
        arrDatas.Add(new FileManagerData(FileManagerTypes.Int32, rn));
        var f = MathHelpers.GetRandomNumber(1.05f, 190.0f);
        arrDatas.Add(new FileManagerData(FileManagerTypes.Single, f));
        f = MathHelpers.GetRandomNumber(99.999f, 1983.33f);
        arrDatas.Add(new FileManagerData(FileManagerTypes.Single, f));

        arrDatas.Add(new FileManagerData(FileManagerTypes.Boolean, InStory));
        
        arrDatas.Add(new FileManagerData(FileManagerTypes.Int32, StoryNum));
        var cs = "чё пялишься what";
        arrDatas.Add(new FileManagerData(FileManagerTypes.String, cs));
        f = MathHelpers.GetRandomNumber(3.33f, 83.83f);
        arrDatas.Add(new FileManagerData(FileManagerTypes.Single, f));
        arrDatas.Add(new FileManagerData(FileManagerTypes.Boolean, HeroHasChanges));
        arrDatas.Add(new FileManagerData(FileManagerTypes.Int32, TotalMoney));
        arrDatas.Add(new FileManagerData(FileManagerTypes.Int32, EpisodeNum));


        arrDatas.Add(new FileManagerData(FileManagerTypes.Int32, (int)HeroDatasChanges.CurrentHeroPlay));

        arrDatas.Add(new FileManagerData(FileManagerTypes.Boolean, HeroDatasChanges.Hero1Changes.HasChangePosition));
        arrDatas.Add(new FileManagerData(FileManagerTypes.Boolean, HeroDatasChanges.Hero1Changes.CanMoveUp));
        arrDatas.Add(new FileManagerData(FileManagerTypes.Boolean, HeroDatasChanges.Hero1Changes.CanMoveRight));
        arrDatas.Add(new FileManagerData(FileManagerTypes.Boolean, HeroDatasChanges.Hero1Changes.CanMoveDown));
        arrDatas.Add(new FileManagerData(FileManagerTypes.Boolean, HeroDatasChanges.Hero1Changes.CanMoveLeft));
        arrDatas.Add(new FileManagerData(FileManagerTypes.Single, HeroDatasChanges.Hero1Changes.Position.x));
        arrDatas.Add(new FileManagerData(FileManagerTypes.Single, HeroDatasChanges.Hero1Changes.Position.y));

        arrDatas.Add(new FileManagerData(FileManagerTypes.Boolean, HeroDatasChanges.Hero2Changes.HasChangePosition));
        arrDatas.Add(new FileManagerData(FileManagerTypes.Boolean, HeroDatasChanges.Hero2Changes.CanMoveUp));
        arrDatas.Add(new FileManagerData(FileManagerTypes.Boolean, HeroDatasChanges.Hero2Changes.CanMoveRight));
        arrDatas.Add(new FileManagerData(FileManagerTypes.Boolean, HeroDatasChanges.Hero2Changes.CanMoveDown));
        arrDatas.Add(new FileManagerData(FileManagerTypes.Boolean, HeroDatasChanges.Hero2Changes.CanMoveLeft));
        arrDatas.Add(new FileManagerData(FileManagerTypes.Single, HeroDatasChanges.Hero2Changes.Position.x));
        arrDatas.Add(new FileManagerData(FileManagerTypes.Single, HeroDatasChanges.Hero2Changes.Position.y));

        f = MathHelpers.GetRandomNumber(7.73f, 73.87f);
        arrDatas.Add(new FileManagerData(FileManagerTypes.Single, f));

        // Four slots times two ints gives eight entries, written in slot order so a load refills
        // the same slot indices.
        foreach (var hero in _hero1Inventory)
        {
            arrDatas.Add(new FileManagerData(FileManagerTypes.Int32, hero.WorldNum));
            arrDatas.Add(new FileManagerData(FileManagerTypes.Int32, hero.ItemIndex));
        }

        f = MathHelpers.GetRandomNumber(7.73f, 73.87f);
        arrDatas.Add(new FileManagerData(FileManagerTypes.Single, f));

        foreach (var hero in _hero2Inventory)
        {
            arrDatas.Add(new FileManagerData(FileManagerTypes.Int32, hero.WorldNum));
            arrDatas.Add(new FileManagerData(FileManagerTypes.Int32, hero.ItemIndex));
        }

        foreach (var hasTrash in _world1InventoryTrash)
        {
            arrDatas.Add(new FileManagerData(FileManagerTypes.Boolean, hasTrash));
        }

        // The world number is written last, so a list that stops before it still loads everything
        // else by position.
        arrDatas.Add(new FileManagerData(FileManagerTypes.Int32, WorldNum));

        return arrDatas;
    }

    public override void LoadFromSaveData(List<FileManagerData> datas)
    {
        DebugData = "Loading.. ";
        int count = 0;
        // Each cast unboxes by position, so an entry of a different boxed type throws
        // InvalidCastException, and a list shorter than 143 entries throws
        // ArgumentOutOfRangeException partway through. In that case the fields assigned before the
        // failure keep their new values.
        int rn = (int)datas[count++].DataValue;
        var f = (float)datas[count++].DataValue;
        f = (float)datas[count++].DataValue;
        InStory = (bool)datas[count++].DataValue;
        StoryNum = (int)datas[count++].DataValue;
        var cs = (string)datas[count++].DataValue;
        f = (float)datas[count++].DataValue;
        HeroHasChanges = (bool)datas[count++].DataValue;
        TotalMoney = (int)datas[count++].DataValue;
        EpisodeNum = (int)datas[count++].DataValue;

        // Casting an int to the enum does no validation, so a stored 0 or 3 becomes a
        // CurrentHeroPlay value that GetInventory maps to null.
        HeroDatasChanges.CurrentHeroPlay = (HeroTypes)(int)datas[count++].DataValue;

        HeroDatasChanges.Hero1Changes.HasChangePosition = (bool)datas[count++].DataValue;
        HeroDatasChanges.Hero1Changes.CanMoveUp = (bool)datas[count++].DataValue;
        HeroDatasChanges.Hero1Changes.CanMoveRight = (bool)datas[count++].DataValue;
        HeroDatasChanges.Hero1Changes.CanMoveDown = (bool)datas[count++].DataValue;
        HeroDatasChanges.Hero1Changes.CanMoveLeft = (bool)datas[count++].DataValue;
        HeroDatasChanges.Hero1Changes.Position.x = (float)datas[count++].DataValue;
        HeroDatasChanges.Hero1Changes.Position.y = (float)datas[count++].DataValue;

        HeroDatasChanges.Hero2Changes.HasChangePosition = (bool)datas[count++].DataValue;
        HeroDatasChanges.Hero2Changes.CanMoveUp = (bool)datas[count++].DataValue;
        HeroDatasChanges.Hero2Changes.CanMoveRight = (bool)datas[count++].DataValue;
        HeroDatasChanges.Hero2Changes.CanMoveDown = (bool)datas[count++].DataValue;
        HeroDatasChanges.Hero2Changes.CanMoveLeft = (bool)datas[count++].DataValue;
        HeroDatasChanges.Hero2Changes.Position.x = (float)datas[count++].DataValue;
        HeroDatasChanges.Hero2Changes.Position.y = (float)datas[count++].DataValue;

        f = (float)datas[count++].DataValue;

        foreach (var hero in _hero1Inventory)
        {
            hero.WorldNum = (int)datas[count++].DataValue;
            hero.ItemIndex = (int)datas[count++].DataValue;
        }

        f = (float)datas[count++].DataValue;

        foreach (var hero in _hero2Inventory)
        {
            hero.WorldNum = (int)datas[count++].DataValue;
            hero.ItemIndex = (int)datas[count++].DataValue;
        }

        // The loop reads as many flags as the list holds (100 after construction), matching the
        // count the save wrote.
        int max = _world1InventoryTrash.Count();
        for (int i = 0; i < max; i++)
        {
            _world1InventoryTrash[i] = (bool)datas[count++].DataValue;
        }

        // A file saved without the world number keeps the default one.
        if (count < datas.Count)
        {
            WorldNum = (int)datas[count++].DataValue;
        }
    }

    public bool HasItemInTrash(int worldNum, int inventNum)
    {
        // Only world 1 has trash flags. Every other world reports true, and an inventNum outside 0
        // to 99 throws ArgumentOutOfRangeException.
        if (worldNum == 1)
        {
            return _world1InventoryTrash[inventNum];
        }
        return true;
    }

    public bool HasHeroInventory(int worldNum, HeroTypes heroType, int inventNum)
    {
        var inv = GetInventory(worldNum, heroType);
        if (inv == null)
        {
            return false;
        }

        // A slot matches only if both the world and the item index are equal, so item 3 of world 2
        // does not match item 3 of world 1.
        var item = inv.FirstOrDefault(f => f.WorldNum == worldNum && f.ItemIndex == inventNum);

        return item != null;
    }

    public void InventoryAdd(int worldNum, HeroTypes heroType, int inventNum)
    {
        var inv = GetInventory(worldNum, heroType);
        if (inv == null)
        {
            return;
        }

        // Adding an item the hero already holds does nothing, so one item never fills two slots.
        var item = inv.FirstOrDefault(f => f.WorldNum == worldNum && f.ItemIndex == inventNum);
        if (item != null)
        {
            return;
        }


        // The first free slot is the one whose world and item are both negative. When all four
        // slots are full, the add is silently dropped.
        item = inv.FirstOrDefault(f => f.WorldNum < 0 && f.ItemIndex < 0);
        if (item != null)
        {
            item.WorldNum = worldNum;
            item.ItemIndex = inventNum;
        }
    }


    public void InventoryRemove(int worldNum, HeroTypes heroType, int inventNum)
    {
        var inv = GetInventory(worldNum, heroType);
        if (inv == null)
        {
            return;
        }

        var item = inv.FirstOrDefault(f => f.WorldNum == worldNum && f.ItemIndex == inventNum);
        if (item == null)
        {
            return;
        }

        // The slot is reset to the empty marker and not removed, so the list keeps its four
        // entries for the fixed-length save.
        item.WorldNum = -1;
        item.ItemIndex = -1;

        // The trash flag is indexed by inventNum alone, whatever the world, so indexes above 99
        // throw here.
        if (inventNum >= 0)
        {
            _world1InventoryTrash[inventNum] = true;
        }
    }
}
