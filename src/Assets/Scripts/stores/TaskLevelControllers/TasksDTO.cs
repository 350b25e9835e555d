/*
 * Int constants for world 1: the world number, the task indices named after each task point, and
 * the quest-step numbers named after a task and a step. Task constants rise in order but leave
 * gaps. Quest numbers repeat across tasks, so a quest constant only identifies a step together
 * with the task named in it.
 */
namespace Stores
{
    /// <summary>
    /// Worlds and task points (TaskModel.WorldNum / TaskIndex: the number after "World" / "Task"),
    /// then the quest steps the game checks (TaskModel.QuestNum: the number after "Quest").
    /// </summary>
    public static class TasksDTO
    {
        /// <summary>
        /// World1 and World1Task1MiraleMeeting are both 1, so the value alone does not tell a world
        /// number from a task index.
        /// </summary>
        public const int World1 = 1;

        public const int World1Task1MiraleMeeting = 1;
        public const int World1Task2HillmanBlockedWay = 2;
        public const int World1Task3BoatMissing = 3;
        public const int World1Task4MillerMissingRecommend = 4;
        /// <summary>
        /// No constant has index 5; the tasks go from 4 to 6.
        /// </summary>
        public const int World1Task6SignTask = 6;
        public const int World1Task7TheFish = 7;
        /// <summary>
        /// Indices 8 to 15 are skipped; the next task after 7 is 16.
        /// </summary>
        public const int World1Task16BoatFinder = 16;
        public const int World1Task17BadJackMarketFinder = 17;
        public const int World1Task18MillerRecommend = 18;
        /// <summary>
        /// Index 19 is skipped between 18 and 20.
        /// </summary>
        public const int World1Task20DocsAccessChecker = 20;
        public const int World1Task21MayorConversation = 21;
        public const int World1Task22CathyConversation = 22;
        public const int World1Task23Mayor = 23;
        /// <summary>
        /// Indices 24 to 26 are skipped; from 27 on, every index up to 56 has a constant.
        /// </summary>
        public const int World1Task27Veteran = 27;
        public const int World1Task28AdditionalInfoTalk = 28;
        public const int World1Task29VeteranToMayorRecommend = 29;
        public const int World1Task30GuardPosition = 30;
        public const int World1Task31HarbosPower = 31;
        public const int World1Task32BataSoldierMeeting = 32;
        public const int World1Task33BataSoldierChoice = 33;
        public const int World1Task34BataBoss = 34;
        public const int World1Task35Lis = 35;
        public const int World1Task36BataSoldier = 36;
        public const int World1Task37GuardPosition = 37;
        public const int World1Task38Jack2Finder = 38;
        public const int World1Task39SchoolVeteran = 39;
        public const int World1Task40SheepMilguful = 40;
        public const int World1Task41Gamin = 41;
        public const int World1Task42Woodcutter = 42;
        public const int World1Task43GaminPosition = 43;
        public const int World1Task44BataHelmetNeedMoney = 44;
        public const int World1Task45BataHelmetSecondMeeting = 45;
        public const int World1Task46BataHelmetThirdMeeting = 46;
        public const int World1Task47BataHelmetFindBadBoy = 47;
        public const int World1Task48MarketGetHelmetTask = 48;
        public const int World1Task49FindingBadBoyAtTheMarket = 49;
        public const int World1Task50MarketChef = 50;
        public const int World1Task51RecommendToMarketChef = 51;
        public const int World1Task52GetAccessToGov = 52;
        public const int World1Task53MillerFindTask = 53;
        public const int World1Task54SheepWoolTask = 54;
        public const int World1Task55BeetleTask = 55;
        public const int World1Task56BeetleChanger = 56;

        /// <summary>
        /// Quest constants start here. Each value is the number after "Quest", not a running count,
        /// so one task's steps can be far apart, such as 2, 3 and 9 for Task18.
        /// </summary>
        public const int World1Task18MillerRecommendQuest2 = 2;
        public const int World1Task18MillerRecommendQuest3 = 3;
        public const int World1Task18MillerRecommendQuest9 = 9;
        public const int World1Task20DocsAccessCheckerQuest2 = 2;
        public const int World1Task20DocsAccessCheckerQuest9 = 9;
        /// <summary>
        /// The value 2 recurs for many tasks (Task18, Task20, Task21, Task22 and more), so a bare 2
        /// does not say which task it belongs to.
        /// </summary>
        public const int World1Task21MayorConversationQuest2 = 2;
        public const int World1Task22CathyConversationQuest2 = 2;
        public const int World1Task23MayorQuest2 = 2;
        public const int World1Task23MayorQuest3 = 3;
        public const int World1Task23MayorQuest4 = 4;
        public const int World1Task23MayorQuest5 = 5;
        /// <summary>
        /// Task23 has the most steps in this list: 2, 3, 4, 5, 21 and 34.
        /// </summary>
        public const int World1Task23MayorQuest21 = 21;
        public const int World1Task23MayorQuest34 = 34;
        public const int World1Task28AdditionalInfoTalkQuest2 = 2;
        public const int World1Task28AdditionalInfoTalkQuest3 = 3;
        public const int World1Task28AdditionalInfoTalkQuest31 = 31;
        public const int World1Task30GuardPositionQuest2 = 2;
        public const int World1Task30GuardPositionQuest9 = 9;
        public const int World1Task31HarbosPowerQuest4 = 4;
        public const int World1Task31HarbosPowerQuest31 = 31;
        public const int World1Task31HarbosPowerQuest35 = 35;
        public const int World1Task31HarbosPowerQuest41 = 41;
        public const int World1Task32BataSoldierMeetingQuest2 = 2;
        public const int World1Task32BataSoldierMeetingQuest6 = 6;
        public const int World1Task37GuardPositionQuest6 = 6;
        /// <summary>
        /// Tasks 43, 44, 45, 46, 48 and 52 each have a single step constant. It is 9 for all of
        /// them except Task44, whose step is 5.
        /// </summary>
        public const int World1Task43GaminPositionQuest9 = 9;
        public const int World1Task44BataHelmetNeedMoneyQuest5 = 5;
        public const int World1Task45BataHelmetSecondMeetingQuest9 = 9;
        public const int World1Task46BataHelmetThirdMeetingQuest9 = 9;
        public const int World1Task48MarketGetHelmetTaskQuest9 = 9;
        public const int World1Task51RecommendToMarketChefQuest2 = 2;
        public const int World1Task52GetAccessToGovQuest9 = 9;
        public const int World1Task53MillerFindTaskQuest2 = 2;
        public const int World1Task53MillerFindTaskQuest3 = 3;
        public const int World1Task53MillerFindTaskQuest9 = 9;
    }
}
