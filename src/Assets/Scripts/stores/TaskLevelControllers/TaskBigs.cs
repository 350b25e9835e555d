/*
 * Twenty-one short constants. E1 has 0–6, E2 7–9, E3 10–12 and E4 13–19, so the values follow
 * episode order. GetProfit stands apart at 199.
 */
namespace Stores
{
    /// <summary>
    /// Big quests (RenlatiaBigQuests; titles in TaskBigQuestController.GetBigQuestData); E1..E4: the episode.
    /// </summary>
    public static class TaskBigs
    {
        public const short E1_GotoFarm = 0;
        public const short E1_BringFish = 1;
        public const short E1_TalkMayor1 = 2;
        public const short E1_GetFarm = 3;
        public const short E1_FindJack = 4;
        public const short E1_BringDocs = 5;
        public const short E1_RequestBank = 6;
        /// <summary>
        /// Episode 2 carries on from where episode 1 stops at 6, rather than starting again at 0.
        /// </summary>
        public const short E2_SaveJack = 7;
        public const short E2_GetAccessToBat = 8;
        public const short E2_AccessEscapeFromBat = 9;
        public const short E3_TalkToKathy = 10;
        public const short E3_Revolt = 11;
        public const short E3_TalkMayor = 12;
        public const short E4_RichSalvation = 13;
        public const short E4_FindHelmet = 14;
        public const short E4_DealHelmetWithBata = 15;
        public const short E4_GetAccessToGov = 16;
        public const short E4_DeliverFlour = 17;
        public const short E4_FindBoatman = 18;
        public const short E4_BataAccessGov = 19;
        /// <summary>
        /// GetProfit has no episode prefix and does not follow 19, so it sits outside the 0–19 run
        /// of episode quests.
        /// </summary>
        public const short GetProfit = 199;
    }
}
