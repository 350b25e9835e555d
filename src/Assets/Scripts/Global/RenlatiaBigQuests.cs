/*
 * Tracks quest numbers in two lists, shown quests with a flag and completed quests, plus the
 * number last completed. SetShowState adds or updates a shown quest, and SetCompletedState moves a
 * quest from shown to completed. ConvertToSaveData and LoadFromSaveData walk the same fixed field
 * order, so changing one needs the same change in the other.
 */
using System.Collections.Generic;
using System.Linq;
using IxradexFramework.FileSystem;

/// <summary>
/// The player's big quests (saved in beq.zld): the quests shown as active, each with its "new" flag,
/// the completed quests and the last completed one.
/// </summary>
public class RenlatiaBigQuests : FileManagedClass
{
    private class ShowedQuest
    {
        public short QuestNum;
        public bool IsNew;
    }

    private readonly List<ShowedQuest> _showedQuests = new List<ShowedQuest>();
    private readonly List<short> _completedQuests = new List<short>();
    private short _lastCompletedNum = -1;

    /// <summary>
    /// A new quest is appended at the end; a quest already shown keeps its place and only has its
    /// flag replaced, so no number appears twice.
    /// </summary>
    public void SetShowState(short bigQuestNum, bool isNew)
    {
        var quest = _showedQuests.FirstOrDefault(f => f.QuestNum == bigQuestNum);
        if (quest == null)
        {
            quest = new ShowedQuest { QuestNum = bigQuestNum };
            _showedQuests.Add(quest);
        }
        quest.IsNew = isNew;
    }

    /// <summary>
    /// Completing quest 3 twice leaves one 3 in the completed list, but each call still sets the
    /// last completed number to 3.
    /// </summary>
    public void SetCompletedState(short bigQuestNum)
    {
        _showedQuests.RemoveAll(f => f.QuestNum == bigQuestNum);
        if (!_completedQuests.Contains(bigQuestNum))
        {
            _completedQuests.Add(bigQuestNum);
        }
        _lastCompletedNum = bigQuestNum;
    }

    /// <summary>The last completed quest, -1 when none is completed yet.</summary>
    public short GetLastCompletedNum()
    {
        return _lastCompletedNum;
    }

    /// <summary>Adds the shown (active) quests to nums, in the order they were shown.</summary>
    public void GetShowedNums(List<short> nums)
    {
        // Appends without clearing nums first.
        nums.AddRange(_showedQuests.Select(f => f.QuestNum));
    }

    /// <summary>
    /// Layout: the shown count (Int32), then a QuestNum (Int16) and IsNew (Boolean) pair per quest,
    /// the completed count (Int32), each completed number (Int16), and finally the last number
    /// (Int16). One shown quest and one completed quest give six entries.
    /// </summary>
    public override List<FileManagerData> ConvertToSaveData()
    {
        var arrDatas = new List<FileManagerData>();

        arrDatas.Add(new FileManagerData(FileManagerTypes.Int32, _showedQuests.Count));
        foreach (var quest in _showedQuests)
        {
            arrDatas.Add(new FileManagerData(FileManagerTypes.Int16, quest.QuestNum));
            arrDatas.Add(new FileManagerData(FileManagerTypes.Boolean, quest.IsNew));
        }

        arrDatas.Add(new FileManagerData(FileManagerTypes.Int32, _completedQuests.Count));
        foreach (var questNum in _completedQuests)
        {
            arrDatas.Add(new FileManagerData(FileManagerTypes.Int16, questNum));
        }

        arrDatas.Add(new FileManagerData(FileManagerTypes.Int16, _lastCompletedNum));

        return arrDatas;
    }

    /// <summary>
    /// Reads entries in save order. Each cast must match the stored boxed type, and a list that is
    /// too short throws when indexed.
    /// </summary>
    public override void LoadFromSaveData(List<FileManagerData> datas)
    {
        int count = 0;

        _showedQuests.Clear();
        int showedCount = (int)datas[count++].DataValue;
        for (int i = 0; i < showedCount; i++)
        {
            var questNum = (short)datas[count++].DataValue;
            var isNew = (bool)datas[count++].DataValue;
            _showedQuests.Add(new ShowedQuest { QuestNum = questNum, IsNew = isNew });
        }

        _completedQuests.Clear();
        int completedCount = (int)datas[count++].DataValue;
        for (int i = 0; i < completedCount; i++)
        {
            _completedQuests.Add((short)datas[count++].DataValue);
        }

        _lastCompletedNum = (short)datas[count++].DataValue;
    }
}
