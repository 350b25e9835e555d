/*
 * Runs the quest content of world one. It maps item and character indexes to localized titles and
 * portraits, and it builds the scripted dialog for every world-one task. It also rebuilds scene
 * objects from saved progress. DoTaskDialog routes a task index to one private _taskDoIndexN
 * handler, which reads EpisodeNum, the talking hero and other tasks' QuestNum values. The handler
 * then fills one TaskDialogData with messages, IsSuccess, inventory changes, queued task changes,
 * big-quest changes and episode jumps, and some handlers also assign QuestNum on a model directly.
 * On load, InitSmartObjects places the characters for the episode first and then replays
 * TaskCompletedDoResort without animation, so doors, flags and characters match quest progress;
 * BeforeTaskDialog and AfterTaskDialog set character poses around each conversation.
 */
namespace Stores
{
    using System;
    using UnityEngine;

    /// <summary>
    /// Most public fields are scene references set in the Unity inspector. The handlers below reach
    /// them by field name, so renaming a field loses the value serialized for it in the scene, and
    /// the code that uses the field has to change as well. The handlers share state only through
    /// the task models from RenlatiaLife.Tasks and through the user state. This class keeps no
    /// conversation state of its own apart from the read-only placement presets.
    /// </summary>
    public class TaskLevel1Controller : TaskController
    {
        [Space]
        public GameObject SomeTrash1;

        /// <summary>
        /// PercPic1 to PercPic19 are the portraits returned by GetLevelPercData. PercPicN goes with
        /// PercsDTO.World1PercN, so PercPic4 is the picture sent with World1Perc4. A sprite left
        /// unassigned in the inspector reaches the dialog data as a null Pic.
        /// </summary>
        [Space]
        public Sprite PercPic1;
        public Sprite PercPic2;
        public Sprite PercPic3;
        public Sprite PercPic4;
        public Sprite PercPic5;
        public Sprite PercPic6;
        public Sprite PercPic7;
        public Sprite PercPic8;
        public Sprite PercPic9;
        public Sprite PercPic10;
        public Sprite PercPic11;
        public Sprite PercPic12;
        public Sprite PercPic13;
        public Sprite PercPic14;
        public Sprite PercPic15;
        public Sprite PercPic16;
        public Sprite PercPic17;
        public Sprite PercPic18;
        public Sprite PercPic19;

        /// <summary>
        /// TaskCompletedDoResort opens Door1 on World1Task7TheFish reaching quest 5 and Door2 on
        /// World1Task18MillerRecommend reaching Quest9. Door3 to Door11 go with tasks 20, 21, 22,
        /// 30, 38, 45, 46, 48 and 52. The door number does not follow the task order: Door3 goes
        /// with task 20 and Door4 with task 21.
        /// </summary>
        [Space]
        public Door2Logic Door1;
        public Door2Logic Door2;
        public Door3Logic Door3;
        public Door3Logic Door4;
        public Door3Logic Door5;
        public Door3Logic Door6;
        public Door3Logic Door7;
        public Door3Logic Door8;
        public Door3Logic Door9;
        public Door3Logic Door10;
        public Door3Logic Door11;

        /// <summary>
        /// Activated by TaskCompletedDoResort once World1Task28AdditionalInfoTalk holds Quest2 or
        /// any higher value. Hero1 sets Quest2 at the farm-documents step of _taskDoIndex28.
        /// </summary>
        public HeroChangerLogic Changer1;

        /// <summary>
        /// InitPercesDefault activates one of these groups, EnemiesN for episode N. This class
        /// never deactivates any of them, so the other groups keep the active state they have in
        /// the scene.
        /// </summary>
        [Space]
        public GameObject Enemies1;
        public GameObject Enemies2;
        public GameObject Enemies3;
        public GameObject Enemies4;
        public GameObject Enemies5;
        public GameObject Enemies6;
        public GameObject Enemies7;

        /// <summary>
        /// Perc1Logic is animated around task 4 and Perc2Logic around tasks 7 and 18;
        /// TaskCompletedDoResort also moves Perc2Logic. PercBataSoldier, PercGamin, PercBadFogner,
        /// PercVeteran and PercValenki share one logic type. InitPercesDefault places or enables
        /// them per episode, and task handlers then move or disable some of them.
        /// </summary>
        [Space]
        public PercWorld1Perc1Logic Perc1Logic;
        public PercWizardOdbolLogic Perc2Logic;
        public PercBammerLogic PercBammerLogic;
        public PercWorld1Perc1Logic PercBataSoldier;
        public PercWorld1Perc1Logic PercGamin;
        public PercWorld1Perc1Logic PercBadFogner;
        public PercWorld1Perc1Logic PercVeteran;
        public PercWorld1Perc1Logic PercValenki;
        /// <summary>
        /// A plain GameObject that InitPercesDefault switches on in episodes 5, 6 and 7.
        /// </summary>
        public GameObject PercHarbosBata;
        /// <summary>
        /// Switched on only in episode 4, together with Enemies4 and PercBadFogner.
        /// </summary>
        public GameObject FognersForEpisode4;

        /// <summary>
        /// TaskCompletedDoResort shows CityHallFlag1 and hides CityHallFlag2 once
        /// World1Task31HarbosPower reaches Quest41. Before that both flags keep their scene state.
        /// </summary>
        [Space]
        public GameObject CityHallFlag1;
        public GameObject CityHallFlag2;

        public SignDotLogic SignForCode;
        /// <summary>
        /// Opened toward LevelCheckpointDirection.Left and set inactive by TaskCompletedDoResort
        /// when World1Task56BeetleChanger reaches quest 6.
        /// </summary>
        public StopLogic StopLogicNearBug;

        /// <summary>
        /// Fixed placement presets; only Position and the four CanMove flags are ever copied out of
        /// them. _startPosDot1 is Hero1's opening spot in GetHeroStartedChanges, and
        /// _startPosDotPlacer1 is Hero2's opening spot. _startPosDotPlacer1 is also reused for
        /// Hero1 at the episode 2 to 3 handover and at the mayor's quest-31 step.
        /// </summary>
        TaskDialogHeroChanges _startPosDot1 = new TaskDialogHeroChanges { Position = new Vector2(-30f, -82f), CanMoveRight = true, CanMoveLeft = true };
        TaskDialogHeroChanges _startPosDotPlacer1 = new TaskDialogHeroChanges { Position = new Vector2(12f, -120f), CanMoveDown = true };
        /// <summary>
        /// _startPosDotPlacer2 places Hero2 at the same two steps that reuse _startPosDotPlacer1
        /// for Hero1. _startPosDotPlacer3 moves Hero2 at the bank handover into episode 2, and
        /// _startPosDotPlacer4 moves Hero1 at the episode 3 to 4 handover.
        /// </summary>
        TaskDialogHeroChanges _startPosDotPlacer2 = new TaskDialogHeroChanges { Position = new Vector2(20f, -114f), CanMoveLeft = true };
        TaskDialogHeroChanges _startPosDotPlacer3 = new TaskDialogHeroChanges { Position = new Vector2(34f, -288f), CanMoveDown = true };
        TaskDialogHeroChanges _startPosDotPlacer4 = new TaskDialogHeroChanges { Position = new Vector2(-32f, -274f), CanMoveDown = true };        

        /// <summary>
        /// Calls the base first and then fixes the world number, so any world value the base sets
        /// is overwritten with World1. TaskCompletedDoResort compares each model's WorldNum with
        /// WorldNum() and ignores a model that does not match.
        /// </summary>
        public override void Init(LevelContoller levelController)
        {
            base.Init(levelController);
            _worldNum = TasksDTO.World1;
        }

        /// <summary>
        /// Returns the localized name of a world-one item index. GetString takes the English text
        /// first and the Russian text second. World1Item8FarmSuitKey, World1Item11BataHelmet and
        /// World1Item13BataHelmetKey all display as "the key", so different items can show the same
        /// title in the inventory.
        /// </summary>
        public override string GetInventoryItemTitle(int itemIndex)
        {
            switch (itemIndex)
            {
                // An index with no case, including negative or other-world values, yields an empty
                // string rather than an error.
                default:
                    return string.Empty;

                case ItemsDTO.World1Item0Nothing:
                    return RenlatiaLife.GetString("nothing", "пусто");

                case ItemsDTO.World1Item1Fish:
                    return RenlatiaLife.GetString("a fish", "рыба");

                case ItemsDTO.World1Item2FishingRod:
                    return RenlatiaLife.GetString("fishing rod", "удочка");

                case ItemsDTO.World1Item3FarmBackKey:
                    return RenlatiaLife.GetString("the key to the back door of the farm", "ключ от черного хода фермы");

                case ItemsDTO.World1Item4DocsForFarm:
                    return RenlatiaLife.GetString("documents for the farm", "документы на ферму");

                case ItemsDTO.World1Item5PenForSheepKey:
                    return RenlatiaLife.GetString("the key from sheep paddock", "ключ от загона овец");

                case ItemsDTO.World1Item6FarmKey:
                    return RenlatiaLife.GetString("farm key", "ключ от фермы");

                case ItemsDTO.World1Item7BattalionPass:
                    return RenlatiaLife.GetString("pass to the Battalion", "пропуск в Батальон");

                case ItemsDTO.World1Item8FarmSuitKey:
                    return RenlatiaLife.GetString("the key", "ключ");

                case ItemsDTO.World1Item9ArmyTicket:
                    return RenlatiaLife.GetString("soldier's ticket", "военный билет солдата");

                case ItemsDTO.World1Item10Milk:
                    return RenlatiaLife.GetString("milk", "молоко");

                case ItemsDTO.World1Item11BataHelmet:
                    return RenlatiaLife.GetString("the key", "ключ");

                case ItemsDTO.World1Item12HelmetOfObedience:
                    return RenlatiaLife.GetString("helm of Obedience", "шлем Послушания");

                case ItemsDTO.World1Item13BataHelmetKey:
                    return RenlatiaLife.GetString("the key", "ключ");

                case ItemsDTO.World1Item14KeyForMarket:
                    return RenlatiaLife.GetString("the key to the market", "ключ на Рынок");

                case ItemsDTO.World1Item15KeyForCastle:
                    return RenlatiaLife.GetString("the key to the castle", "ключ в Замок");

                case ItemsDTO.World1Item16SheepWool:
                    return RenlatiaLife.GetString("sheep's wool", "овечья шерсть");
            }
        }

        /// <summary>
        /// Brings the scene in line with saved progress. InitPercesDefault must run first because
        /// it places PercGamin and enables PercBataSoldier for the episode. The replays below then
        /// move PercGamin (task 43) or disable PercBataSoldier (task 37) where progress has gone
        /// further. Run in the other order, the episode defaults would overwrite the restored
        /// state.
        /// </summary>
        public override void InitSmartObjects()
        {
			InitPercesDefault();

            // Each replay passes false, so doors open and characters move without animation or
            // sound. For example, a save with World1Task7TheFish at quest 5 opens Door1 and moves
            // Perc2Logic at once here. A live completion with animation reaches the same end
            // state.
            TaskCompletedDoResort(RenlatiaLife.Tasks.GetTaskModel(WorldNum(), TasksDTO.World1Task1MiraleMeeting), false);
            TaskCompletedDoResort(RenlatiaLife.Tasks.GetTaskModel(WorldNum(), TasksDTO.World1Task7TheFish), false);
            TaskCompletedDoResort(RenlatiaLife.Tasks.GetTaskModel(WorldNum(), TasksDTO.World1Task18MillerRecommend), false);
            TaskCompletedDoResort(RenlatiaLife.Tasks.GetTaskModel(WorldNum(), TasksDTO.World1Task21MayorConversation), false);
            TaskCompletedDoResort(RenlatiaLife.Tasks.GetTaskModel(WorldNum(), TasksDTO.World1Task22CathyConversation), false);
            TaskCompletedDoResort(RenlatiaLife.Tasks.GetTaskModel(WorldNum(), TasksDTO.World1Task28AdditionalInfoTalk), false);
            TaskCompletedDoResort(RenlatiaLife.Tasks.GetTaskModel(WorldNum(), TasksDTO.World1Task20DocsAccessChecker), false);

            // These replays cover the later episodes: guard, officer, the two helmet meetings, the
            // market, castle access and the beetle checkpoint. A task whose quest is still below
            // its threshold is left untouched, so replaying every task on every load is harmless.
            TaskCompletedDoResort(RenlatiaLife.Tasks.GetTaskModel(WorldNum(), TasksDTO.World1Task30GuardPosition), false);
            TaskCompletedDoResort(RenlatiaLife.Tasks.GetTaskModel(WorldNum(), TasksDTO.World1Task31HarbosPower), false);
            TaskCompletedDoResort(RenlatiaLife.Tasks.GetTaskModel(WorldNum(), TasksDTO.World1Task37GuardPosition), false);
            TaskCompletedDoResort(RenlatiaLife.Tasks.GetTaskModel(WorldNum(), TasksDTO.World1Task38Jack2Finder), false);
            TaskCompletedDoResort(RenlatiaLife.Tasks.GetTaskModel(WorldNum(), TasksDTO.World1Task43GaminPosition), false);
            TaskCompletedDoResort(RenlatiaLife.Tasks.GetTaskModel(WorldNum(), TasksDTO.World1Task45BataHelmetSecondMeeting), false);
            TaskCompletedDoResort(RenlatiaLife.Tasks.GetTaskModel(WorldNum(), TasksDTO.World1Task46BataHelmetThirdMeeting), false);
            TaskCompletedDoResort(RenlatiaLife.Tasks.GetTaskModel(WorldNum(), TasksDTO.World1Task48MarketGetHelmetTask), false);
            TaskCompletedDoResort(RenlatiaLife.Tasks.GetTaskModel(WorldNum(), TasksDTO.World1Task52GetAccessToGov), false);
            TaskCompletedDoResort(RenlatiaLife.Tasks.GetTaskModel(WorldNum(), TasksDTO.World1Task56BeetleChanger), false);
        }
		
		/// <summary>
		/// Reads EpisodeNum once and sets up only that episode's characters and enemy group. An
		/// episode outside 1 to 7, such as 0 or the 8 set after the bank payout, gets nothing
		/// beyond the AnimBacking call.
		/// </summary>
		private void InitPercesDefault()
		{
            int chapterNum = RenlatiaLife.UserState.EpisodeNum;
            // PercBammerLogic gets its backing animation in every episode. This is the same pose
            // AfterTaskDialog restores after a task 23 conversation.
            PercBammerLogic.AnimBacking();
            if (chapterNum == 1)
			{
                Enemies1.gameObject.SetActive(true);

                // PercValenki is placed only in episode 1; the other episodes leave it where the
                // scene has it.
                PercValenki.PlaceOnPosition(new Vector2(-21.32f, -114.15f), 75.23f);
            }
            else if (chapterNum == 2)
            {
                // Episode 2 enables PercBataSoldier. _taskDoIndex23 later moves it and
                // TaskCompletedDoResort disables it when task 37 holds Quest6, and
                // InitSmartObjects replays that disable after this call.
                Enemies2.gameObject.SetActive(true);
                PercBataSoldier.PercEnable();
            }
            else if (chapterNum == 3)
            {
                Enemies3.gameObject.SetActive(true);
            }
			else if (chapterNum == 4)
			{
                // Episode 4 has the most setup: its enemies, PercGamin at its starting spot (task
                // 43 moves it later), PercBadFogner for task 44, PercVeteran, and the
                // FognersForEpisode4 group.
                Enemies4.gameObject.SetActive(true);
                PercGamin.PlaceOnPosition(new Vector2(-24.55f, -200.85f), 136.52f);
                PercBadFogner.gameObject.SetActive(true);

                PercVeteran.PlaceOnPosition(new Vector2(20.5f, -152.38f), 0f);

                FognersForEpisode4.gameObject.SetActive(true);
            }
            else if (chapterNum == 5)
            {
                // Episodes 5, 6 and 7 differ only in which Enemies group they enable. Each places
                // PercVeteran at the same point as episode 4 and shows PercHarbosBata.
                Enemies5.gameObject.SetActive(true);

                PercVeteran.PlaceOnPosition(new Vector2(20.5f, -152.38f), 0f);
                PercHarbosBata.gameObject.SetActive(true);
            }
            else if (chapterNum == 6)
            {
                Enemies6.gameObject.SetActive(true);
                PercVeteran.PlaceOnPosition(new Vector2(20.5f, -152.38f), 0f);
                PercHarbosBata.gameObject.SetActive(true);
            }
            else if (chapterNum == 7)
            {
                Enemies7.gameObject.SetActive(true);
                PercVeteran.PlaceOnPosition(new Vector2(20.5f, -152.38f), 0f);
                PercHarbosBata.gameObject.SetActive(true);
            }
		}

        /// <summary>
        /// Builds the title pair shown for the current episode. Each value passes through
        /// GetString, so both strings follow the active language.
        /// </summary>
        public override TaskLevelTitles GetWorldTitles()
        {
            // The generic "Episode" title and ".." description are the fallback for any episode
            // number outside 1 to 7. For example, episode 8, reached after the bank payout in task
            // 29, keeps this generic pair.
            TaskLevelTitles titles = new TaskLevelTitles();
            titles.Title = RenlatiaLife.GetString("Episode", "Эпизод");
            titles.Desc = RenlatiaLife.GetString("..", "..");

            int chapterNum = RenlatiaLife.UserState.EpisodeNum;
            if (chapterNum == 1)
            {
                titles.Title = RenlatiaLife.GetString("Episode 1", "Эпизод 1");
                titles.Desc = RenlatiaLife.GetString("The search for the farm", "Поиски фермы");
            }
            else if (chapterNum == 2)
            {
                titles.Title = RenlatiaLife.GetString("Episode 2", "Эпизод 2");
                titles.Desc = RenlatiaLife.GetString("Salvation of Jack", "Спасение Ивана");
            }
            else if (chapterNum == 3)
            {
                titles.Title = RenlatiaLife.GetString("Episode 3", "Эпизод 3");
                titles.Desc = RenlatiaLife.GetString("Revolt", "Бунт");
            }
            else if (chapterNum == 4)
            {
                titles.Title = RenlatiaLife.GetString("Episode 4", "Эпизод 4");
                titles.Desc = RenlatiaLife.GetString("The Helm of Obedience", "Шлем Послушания");
            }
            else if (chapterNum == 5)
            {
                // Episodes 5 and 6 have a real title but a placeholder description, with dots in
                // both languages.
                titles.Title = RenlatiaLife.GetString("Episode 5", "Эпизод 5");
                titles.Desc = RenlatiaLife.GetString("..", "....");
            }
            else if (chapterNum == 6)
            {
                titles.Title = RenlatiaLife.GetString("Episode 6", "Эпизод 6");
                titles.Desc = RenlatiaLife.GetString("..", "....");
            }
            else if (chapterNum == 7)
            {
                titles.Title = RenlatiaLife.GetString("Episode 7", "Эпизод 7");
                titles.Desc = RenlatiaLife.GetString("Profit", "Выручка");
            }

            return titles;
        }

        /// <summary>
        /// Builds the starting placement for both heroes. The constructor receives Hero1, and each
        /// hero's Position and four CanMove flags are copied field by field from a preset. Hero1
        /// starts at (-30, -82) with CanMoveLeft and CanMoveRight set; Hero2 starts at (12, -120)
        /// with only CanMoveDown set, the only flags those presets initialize.
        /// </summary>
        public override TaskHeroDatasChanges GetHeroStartedChanges()
        {
            TaskHeroDatasChanges changes = new TaskHeroDatasChanges(UserStateData.HeroTypes.Hero1);

            // HasChangePosition is set before the position for each hero. The dialog handlers use
            // the same pattern when they move heroes.
            changes.Hero1Changes.HasChangePosition = true;
            changes.Hero1Changes.Position = _startPosDot1.Position;
            changes.Hero1Changes.CanMoveUp = _startPosDot1.CanMoveUp;
            changes.Hero1Changes.CanMoveRight = _startPosDot1.CanMoveRight;
            changes.Hero1Changes.CanMoveDown = _startPosDot1.CanMoveDown;
            changes.Hero1Changes.CanMoveLeft = _startPosDot1.CanMoveLeft;

            changes.Hero2Changes.HasChangePosition = true;
            changes.Hero2Changes.Position = _startPosDotPlacer1.Position;
            changes.Hero2Changes.CanMoveUp = _startPosDotPlacer1.CanMoveUp;
            changes.Hero2Changes.CanMoveRight = _startPosDotPlacer1.CanMoveRight;
            changes.Hero2Changes.CanMoveDown = _startPosDotPlacer1.CanMoveDown;
            changes.Hero2Changes.CanMoveLeft = _startPosDotPlacer1.CanMoveLeft;

            return changes;
        }

        /// <summary>
        /// Applies the scene result of a task's quest progress: it opens a door, moves or disables
        /// a character, swaps flags or frees a checkpoint. It runs live with animation and from
        /// InitSmartObjects with withAnimationAndSound false, so each branch reaches the same end
        /// state either way. Most branches use &gt;= so any later quest number keeps the effect. A
        /// task index without a branch changes nothing.
        /// </summary>
        protected override void TaskCompletedDoResort(TaskModel taskModel, bool withAnimationAndSound = false)
        {
            int worldNum = WorldNum();
            // Task indexes are only meaningful within one world, so a model from another world
            // returns here without effect.
            if (taskModel.WorldNum != worldNum) return;

            if (taskModel.TaskIndex == TasksDTO.World1Task7TheFish)
            {
                // Quest 5 is the value _taskDoIndex7 assigns when the fish is handed over. For
                // example, quest 2 does nothing here, while quest 5 opens Door1 and moves
                // Perc2Logic to (20, -92).
                if (taskModel.QuestNum >= 5)
                {
                    Door1.OpenDoor(withAnimationAndSound);
                    Perc2Logic.TryPlaceOnPosition(new Vector2(20, -92f), 45f, withAnimationAndSound);
                }
            }
            else if (taskModel.TaskIndex == TasksDTO.World1Task18MillerRecommend)
            {
                // Reached when _taskDoIndex18 takes the milk in episode 3. Perc2Logic moves again,
                // this time to (41, -11), and Door2 opens.
                if (taskModel.QuestNum >= TasksDTO.World1Task18MillerRecommendQuest9)
                {
                    Door2.OpenDoor(withAnimationAndSound);
                    Perc2Logic.TryPlaceOnPosition(new Vector2(41, -11), 90f, withAnimationAndSound);
                }
            }
            else if (taskModel.TaskIndex == TasksDTO.World1Task21MayorConversation)
            {
                // Quest2 is set by _taskDoIndex21 once the talking hero holds the item index that
                // handler checks.
                if (taskModel.QuestNum >= TasksDTO.World1Task21MayorConversationQuest2)
                {
                    Door4.OpenDoor(withAnimationAndSound);
                }
            }
            else if (taskModel.TaskIndex == TasksDTO.World1Task22CathyConversation)
            {
                // Quest2 comes from _taskDoIndex22's item check, in the same way as task 21 with
                // Door4.
                if (taskModel.QuestNum >= TasksDTO.World1Task22CathyConversationQuest2)
                {
                    Door5.OpenDoor(withAnimationAndSound);
                }
            }
            else if (taskModel.TaskIndex == TasksDTO.World1Task28AdditionalInfoTalk)
            {
                // Quest2 is set at the first successful Hero1 talk in _taskDoIndex28. Quest3 and
                // Quest31 are also at or above it in the sequence, so the changer stays active
                // after later steps.
                if (taskModel.QuestNum >= TasksDTO.World1Task28AdditionalInfoTalkQuest2)
                {
                    Changer1.ActivateChanger();
                }
            }
            else if (taskModel.TaskIndex == TasksDTO.World1Task20DocsAccessChecker)
            {
                // Quest9 is set by the Action branch of _taskDoIndex20 when the farm key is used.
                // _taskDoIndex29 tests the same value before the bank pays anything.
                if (taskModel.QuestNum >= TasksDTO.World1Task20DocsAccessCheckerQuest9)
                {
                    Door3.OpenDoor(withAnimationAndSound);
                }
            }
            else if (taskModel.TaskIndex == TasksDTO.World1Task30GuardPosition)
            {
                // Quest9 is set when the Battalion pass is shown to the guard in episode 2.
                if (taskModel.QuestNum >= TasksDTO.World1Task30GuardPositionQuest9)
                {
                    Door6.OpenDoor(withAnimationAndSound);
                }
            }
            else if (taskModel.TaskIndex == TasksDTO.World1Task31HarbosPower)
            {
                // Quest41 is queued by the officer in episode 4 once the castle access task (task
                // 52) is done.
                if (taskModel.QuestNum >= TasksDTO.World1Task31HarbosPowerQuest41)
                {
                    CityHallFlag1.gameObject.SetActive(true);
                    CityHallFlag2.gameObject.SetActive(false);
                }
            }
            else if (taskModel.TaskIndex == TasksDTO.World1Task37GuardPosition)
            {
                // Unlike the other branches this one tests equality. The soldier is disabled only
                // while the model holds exactly Quest6, the value _taskDoIndex37 assigns.
                if (taskModel.QuestNum == TasksDTO.World1Task37GuardPositionQuest6)
                {
                    PercBataSoldier.PercDisable();
                }
            }
            else if (taskModel.TaskIndex == TasksDTO.World1Task38Jack2Finder)
            {
                // Quest 9 is the literal that _taskDoIndex38 assigns when the suit key is used.
                if (taskModel.QuestNum >= 9)
                {
                    Door7.OpenDoor(withAnimationAndSound);
                }
            }
            else if (taskModel.TaskIndex == TasksDTO.World1Task43GaminPosition)
            {
                // Quest9 comes from _taskDoIndex43. PlaceOnPosition gets a third argument here,
                // unlike the episode placement in InitPercesDefault.
                if (taskModel.QuestNum >= TasksDTO.World1Task43GaminPositionQuest9)
                {
                    PercGamin.PlaceOnPosition(new Vector2(97.53f, -111.97f), 0f, 22f);
                }
            }
            else if (taskModel.TaskIndex == TasksDTO.World1Task45BataHelmetSecondMeeting)
            {
                // Quest9 is set by _taskDoIndex45 when World1Item11BataHelmet is consumed.
                if (taskModel.QuestNum >= TasksDTO.World1Task45BataHelmetSecondMeetingQuest9)
                {
                    Door8.OpenDoor(withAnimationAndSound);
                }
            }
            else if (taskModel.TaskIndex == TasksDTO.World1Task46BataHelmetThirdMeeting)
            {
                // Quest9 is set by _taskDoIndex46 when World1Item13BataHelmetKey is consumed.
                if (taskModel.QuestNum >= TasksDTO.World1Task46BataHelmetThirdMeetingQuest9)
                {
                    Door9.OpenDoor(withAnimationAndSound);
                }
            }
            else if (taskModel.TaskIndex == TasksDTO.World1Task48MarketGetHelmetTask)
            {
                // Quest9 is set by _taskDoIndex48 after its item check. The market chief in
                // _taskDoIndex50 reuses this constant as a quest value for its own task.
                if (taskModel.QuestNum >= TasksDTO.World1Task48MarketGetHelmetTaskQuest9)
                {
                    Door10.OpenDoor(withAnimationAndSound);
                }
            }
            else if (taskModel.TaskIndex == TasksDTO.World1Task52GetAccessToGov)
            {
                // Quest9 is set by _taskDoIndex52 with the castle key. The mayor and the officer
                // in episode 4 test the same threshold.
                if (taskModel.QuestNum >= TasksDTO.World1Task52GetAccessToGovQuest9)
                {
                    Door11.OpenDoor(withAnimationAndSound);
                }
            }
            else if (taskModel.TaskIndex == TasksDTO.World1Task56BeetleChanger)
            {
                // Quest 6 is the value _taskDoIndex56 moves the task to. Opening the Left
                // direction and deactivating StopLogicNearBug clears the passage that
                // _taskDoIndex55 describes as blocked.
                if (taskModel.QuestNum >= 6)
                {
                    StopLogicNearBug.ChangeDirectionAccess(LevelCheckpointDirection.Left, true);
                    StopLogicNearBug.IsActive = false;
                }
            }
        }

        /// <summary>
        /// Sets the talking, standing or sitting pose for the character tied to a task just before
        /// its dialog. AfterTaskDialog has an entry for each task index handled here: 4, 7, 18, 23,
        /// 32, 37 and 44. Any other index leaves animations as they are.
        /// </summary>
        public override void BeforeTaskDialog(TaskModel taskModel)
        {
            int taskIndex = taskModel.TaskIndex;

            // Tasks 7 and 18 both pose Perc2Logic, because the same character takes the fish and
            // later the milk.
            if (taskIndex == TasksDTO.World1Task4MillerMissingRecommend)
            {
                Perc1Logic.AnimTalking();
            }
            else if (taskIndex == TasksDTO.World1Task7TheFish)
            {
                Perc2Logic.AnimStanding();
            }
            else if (taskIndex == TasksDTO.World1Task18MillerRecommend)
            {
                Perc2Logic.AnimStanding();
            }
            else if (taskIndex == TasksDTO.World1Task23Mayor)
            {
                PercBammerLogic.AnimSitting();
            }
            else if (taskIndex == TasksDTO.World1Task32BataSoldierMeeting)
            {
                PercBataSoldier.AnimTalking();
            }
            else if (taskIndex == TasksDTO.World1Task37GuardPosition)
            {
                PercBataSoldier.AnimTalking();
            }
            else if (taskIndex == TasksDTO.World1Task44BataHelmetNeedMoney)
            {
                PercBadFogner.AnimTalking();
            }
        }

        /// <summary>
        /// The pose after the talk depends on the quest number the model holds at the time of the
        /// call. Handlers that assign QuestNum directly, such as the fish hand-over, therefore
        /// decide which branch plays.
        /// </summary>
        public override void AfterTaskDialog(TaskModel taskModel)
        {
            int taskIndex = taskModel.TaskIndex;
            short curQuestNum = taskModel.QuestNum;

            if (taskIndex == TasksDTO.World1Task4MillerMissingRecommend)
            {
                Perc1Logic.AnimWorking();
            }
            else if (taskIndex == TasksDTO.World1Task7TheFish)
            {
                // For task 7, quest 4 or below keeps Perc2Logic trying (for example quest 2 after
                // the request). Quest 5, set at the hand-over, plays AnimDoMagic, matching the
                // threshold TaskCompletedDoResort uses for Door1.
                if (curQuestNum < 5)                
                    Perc2Logic.AnimTryWizard();
                else
                    Perc2Logic.AnimDoMagic();
            }
            else if (taskIndex == TasksDTO.World1Task18MillerRecommend)
            {
                // Task 18 uses the same split at Quest9, the value _taskDoIndex18 writes when
                // Hero2 brings the milk.
                if (curQuestNum < TasksDTO.World1Task18MillerRecommendQuest9)
                    Perc2Logic.AnimTryWizard();
                else
                    Perc2Logic.AnimDoMagic();
            }
            else if (taskIndex == TasksDTO.World1Task23Mayor)
            {
                PercBammerLogic.AnimBacking();
            }
            else if (taskIndex == TasksDTO.World1Task32BataSoldierMeeting)
            {
                PercBataSoldier.AnimWorking();
            }
            else if (taskIndex == TasksDTO.World1Task37GuardPosition)
            {
                PercBataSoldier.AnimWorking();
            }
            else if (taskIndex == TasksDTO.World1Task44BataHelmetNeedMoney)
            {
                PercBadFogner.AnimWorking();
            }
        }

        /// <summary>
        /// Plays the magic animation on Perc2Logic directly, outside any task flow or quest check.
        /// </summary>
        public void DoTest()
        {
            Perc2Logic.AnimDoMagic();
        }

        /// <summary>
        /// Maps a world-one PercsDTO index to its localized display name and the PercPic sprite
        /// with the same number. An index outside World1Perc1 to World1Perc19 goes to the base
        /// implementation.
        /// </summary>
        protected override TaskDialogPercData GetLevelPercData(int percIndex)
        {
            if (percIndex == PercsDTO.World1Perc1)
            {
                // World1Perc1 gets a single-space name in both languages, so its entry carries a
                // portrait but no readable name.
                return new TaskDialogPercData { PercIndex = percIndex, PercName = RenlatiaLife.GetString(" ", " "), Pic = PercPic1 };
            }
            else if (percIndex == PercsDTO.World1Perc2)
            {
                return new TaskDialogPercData { PercIndex = percIndex, PercName = RenlatiaLife.GetString("boatman", "лодочник"), Pic = PercPic2 };
            }
            else if (percIndex == PercsDTO.World1Perc3)
            {
                return new TaskDialogPercData { PercIndex = percIndex, PercName = RenlatiaLife.GetString("wood sign", "табличка"), Pic = PercPic3 };
            }
            else if (percIndex == PercsDTO.World1Perc4)//Варлок
            {
                return new TaskDialogPercData { PercIndex = percIndex, PercName = RenlatiaLife.GetString("Varlok, wizard", "Варлок, маг"), Pic = PercPic4};
            }
            else if (percIndex == PercsDTO.World1Perc5)
            {
                return new TaskDialogPercData { PercIndex = percIndex, PercName = RenlatiaLife.GetString("Bammer, mayor", "Баммер, мэр"), Pic = PercPic5 };
            }
            else if (percIndex == PercsDTO.World1Perc6)
            {
                return new TaskDialogPercData { PercIndex = percIndex, PercName = RenlatiaLife.GetString("Kathy, mayor's daughter", "Катя, дочь мэра"), Pic = PercPic6 };
            }
            else if (percIndex == PercsDTO.World1Perc7)
            {
                return new TaskDialogPercData { PercIndex = percIndex, PercName = RenlatiaLife.GetString("Monro, banker", "Монро, банкир"), Pic = PercPic7 };
            }
            else if (percIndex == PercsDTO.World1Perc8)
            {
                return new TaskDialogPercData { PercIndex = percIndex, PercName = RenlatiaLife.GetString("pointsman", "постовой"), Pic = PercPic8 };
            }
            else if (percIndex == PercsDTO.World1Perc9)
            {
                return new TaskDialogPercData { PercIndex = percIndex, PercName = RenlatiaLife.GetString("officer", "офицер"), Pic = PercPic9 };
            }
            else if (percIndex == PercsDTO.World1Perc10)
            {
                return new TaskDialogPercData { PercIndex = percIndex, PercName = RenlatiaLife.GetString("soldier", "солдат"), Pic = PercPic10 };
            }
            else if (percIndex == PercsDTO.World1Perc11)
            {
                return new TaskDialogPercData { PercIndex = percIndex, PercName = RenlatiaLife.GetString("veteran", "ветеран"), Pic = PercPic11 };
            }
            else if (percIndex == PercsDTO.World1Perc12)
            {
                return new TaskDialogPercData { PercIndex = percIndex, PercName = RenlatiaLife.GetString("gamin", "беспризорник"), Pic = PercPic12 };
            }
            else if (percIndex == PercsDTO.World1Perc13)
            {
                return new TaskDialogPercData { PercIndex = percIndex, PercName = RenlatiaLife.GetString("worker", "работник"), Pic = PercPic13 };
            }
            else if (percIndex == PercsDTO.World1Perc14)
            {
                return new TaskDialogPercData { PercIndex = percIndex, PercName = RenlatiaLife.GetString("lumberjack", "дровосек"), Pic = PercPic14 };
            }
            else if (percIndex == PercsDTO.World1Perc15)
            {
                return new TaskDialogPercData { PercIndex = percIndex, PercName = RenlatiaLife.GetString("exiled Fogner", "изгнанный Фогнер"), Pic = PercPic15 };
            }
            else if (percIndex == PercsDTO.World1Perc16)
            {
                return new TaskDialogPercData { PercIndex = percIndex, PercName = RenlatiaLife.GetString("Mizeron, market owner", "Мизерон, владелец рынка"), Pic = PercPic16 };
            }
            else if (percIndex == PercsDTO.World1Perc17)
            {
                return new TaskDialogPercData { PercIndex = percIndex, PercName = RenlatiaLife.GetString("market's worker", "рабочий рынка"), Pic = PercPic17 };
            }
            else if (percIndex == PercsDTO.World1Perc18)
            {
                return new TaskDialogPercData { PercIndex = percIndex, PercName = RenlatiaLife.GetString("miller", "мельник"), Pic = PercPic18 };
            }
            else if (percIndex == PercsDTO.World1Perc19)
            {
                return new TaskDialogPercData { PercIndex = percIndex, PercName = RenlatiaLife.GetString("Harbos, fogner's leader", "Харбос, главарь фогнеров"), Pic = PercPic19 };
            }

            return base.GetLevelPercData(percIndex);
        }

        /// <summary>
        /// Entry point for every world-one task interaction. The result starts as a failure with
        /// DoDark off and NotSaveProccess on, and a handler may overwrite any of these. A task
        /// index with no case, or a handler that adds nothing, returns that default with no
        /// messages.
        /// </summary>
        public override TaskDialogData DoTaskDialog(TaskModel taskModel, UserStateData.HeroTypes heroType)
        {
            int taskIndex = taskModel.TaskIndex;

            TaskDialogData dialogData = new TaskDialogData();
            dialogData.IsSuccess = false;
            dialogData.DoDark = false;
            dialogData.NotSaveProccess = true;
            // dialogData is passed by ref so the handler fills this same instance, and exactly one
            // handler runs per call.
            switch (taskIndex)
            {
                case TasksDTO.World1Task1MiraleMeeting:
                    _taskDoIndex1(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task2HillmanBlockedWay:
                    _taskDoIndex2(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task3BoatMissing:
                    _taskDoIndex3(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task4MillerMissingRecommend:
                    _taskDoIndex4(taskModel, heroType, ref dialogData);
                    break;
                // Tasks 6 and 16 call handlers that take no hero type, because their outcome does
                // not depend on which hero talks.
                case TasksDTO.World1Task6SignTask:
                    _taskDoIndex6(taskModel, ref dialogData);
                    break;
                case TasksDTO.World1Task7TheFish:
                    _taskDoIndex7(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task16BoatFinder:
                    _taskDoIndex16(taskModel, ref dialogData);
                    break;
                case TasksDTO.World1Task17BadJackMarketFinder:
                    _taskDoIndex17(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task18MillerRecommend:
                    _taskDoIndex18(taskModel, heroType, ref dialogData);
                    break;              
                case TasksDTO.World1Task20DocsAccessChecker:
                    _taskDoIndex20(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task21MayorConversation:
                    _taskDoIndex21(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task22CathyConversation:
                    _taskDoIndex22(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task23Mayor:
                    _taskDoIndex23(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task27Veteran:
                    _taskDoIndex27(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task28AdditionalInfoTalk:
                    _taskDoIndex28(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task29VeteranToMayorRecommend:
                    _taskDoIndex29(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task30GuardPosition:
                    _taskDoIndex30(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task31HarbosPower:
                    _taskDoIndex31(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task32BataSoldierMeeting:
                    _taskDoIndex32(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task33BataSoldierChoice:
                    _taskDoIndex33(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task34BataBoss:
                    _taskDoIndex34(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task35Lis:
                    _taskDoIndex35(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task36BataSoldier:
                    _taskDoIndex36(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task37GuardPosition:
                    _taskDoIndex37(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task38Jack2Finder:
                    _taskDoIndex38(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task39SchoolVeteran:
                    _taskDoIndex39(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task40SheepMilguful:
                    _taskDoIndex40(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task41Gamin:
                    _taskDoIndex41(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task42Woodcutter:
                    _taskDoIndex42(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task43GaminPosition:
                    _taskDoIndex43(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task44BataHelmetNeedMoney:
                    _taskDoIndex44(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task45BataHelmetSecondMeeting:
                    _taskDoIndex45(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task46BataHelmetThirdMeeting:
                    _taskDoIndex46(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task47BataHelmetFindBadBoy:
                    _taskDoIndex47(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task48MarketGetHelmetTask:
                    _taskDoIndex48(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task49FindingBadBoyAtTheMarket:
                    _taskDoIndex49(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task50MarketChef:
                    _taskDoIndex50(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task51RecommendToMarketChef:
                    _taskDoIndex51(taskModel, heroType, ref dialogData);
                    break;               
                case TasksDTO.World1Task52GetAccessToGov:
                    _taskDoIndex52(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task53MillerFindTask:
                    _taskDoIndex53(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task54SheepWoolTask:
                    _taskDoIndex54(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task55BeetleTask:
                    _taskDoIndex55(taskModel, heroType, ref dialogData);
                    break;
                case TasksDTO.World1Task56BeetleChanger:
                    _taskDoIndex56(taskModel, heroType, ref dialogData);
                    break;
            }
            return dialogData;
        }

        /// <summary>
        /// Opening monologue task. It always succeeds, adds two self lines, requests a save and
        /// starts the E1_GotoFarm big quest. It then queues disabling and unhighlighting of its own
        /// task.
        /// </summary>
        private void _taskDoIndex16(TaskModel taskModel, ref TaskDialogData dialogData)
        {
            dialogData.IsSuccess = false;

            dialogData.IsSuccess = true;
            dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Well, I need to get to the farm and talk to Jack. I've only been there a couple of times, but the farm seems to be in the West.", "Так. Надо мне добраться до фермы и поговорить с фермером Иваном. Я был тут всего пару раз, но ферма вроде находится на западе."));
            dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Just show me the direction of the run (with a swipe on the screen), and I'll run there.", "Чтобы я побежал куда ты хочешь, просто укажи мне направление бега (свайпом по экрану) и я туда побегу."));

            if (dialogData.IsSuccess)
            {
                // The save request is recorded on dialogData together with the big-quest start, so
                // both travel with the same result.
                dialogData.SaveGame();
                dialogData.BigQuestChange1.SetAsNew(TaskBigs.E1_GotoFarm);
                dialogData.TasksForEnable.Add(taskModel.ChangeEnableAndHightLight(false, false));
            }
        }

        /// <summary>
        /// Always succeeds with one self line and queues disabling and unhighlighting of its own
        /// task.
        /// </summary>
        private void _taskDoIndex19(TaskModel taskModel, ref TaskDialogData dialogData)
        {
            dialogData.IsSuccess = false;

            dialogData.IsSuccess = true;
            dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("woaaaa", "огооо.."));

            if (dialogData.IsSuccess)
            {
                dialogData.TasksForEnable.Add(taskModel.ChangeEnableAndHightLight(false, false));
            }
        }

        /// <summary>
        /// Trades the fishing rod for a fish. Success needs the talking hero to lack a fish and to
        /// hold the rod. The quest counter is then incremented, the rod removed, a fish added, and
        /// task 7 updated through _taskChangingTask7.
        /// </summary>
        private void _taskDoIndex1(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            // A hero already holding a fish skips the trade entirely, so this handler never gives
            // a second fish or takes the rod again.
            if (!RenlatiaLife.UserState.HasHeroInventory(worldNum, heroType, ItemsDTO.World1Item1Fish))
            {
                dialogData.IsSuccess = RenlatiaLife.UserState.HasHeroInventory(worldNum, heroType, ItemsDTO.World1Item2FishingRod);
                if (dialogData.IsSuccess)
                {
                    // The counter is incremented in place rather than set to a fixed value, so
                    // each successful trade raises it by one.
                    taskModel.QuestNum++;

                    dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(false, heroType, worldNum, ItemsDTO.World1Item2FishingRod));
                    dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(true, heroType, worldNum, ItemsDTO.World1Item1Fish));

                    // _taskChangingTask7 makes task 7 a highlighted Action task while its quest is
                    // below 5. That is the state in which _taskDoIndex7 accepts the fish.
                    dialogData.TasksForEnable.Add(_taskChangingTask7());
                }
            }

            // The spoken line is chosen independently of the trade and only for a Dialog-type
            // task. The Action-type trade itself adds no message.
            if (taskModel.TaskType == TaskTypes.Dialog)
            {
                TaskModel taskT7 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task7TheFish);
                // With task 7 at quest 0 the hero remarks on the place. Once task 7 has
                // progressed, for example to quest 2 after the request, the line points at finding
                // someone to catch a fish.
                if (taskT7.QuestNum <= 0)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Wow, nice place! When I return the farm, I’ll make a great party here!", "Нормальное местечко. Как верну себе ферму, обязательно устрою тут тусовку."));
                }
                else
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("It seems I need to find a local to catch a fish for me.", "Надо найти местного жителя, пускай поймает мне рыбу."));
                }
            }
        }

        /// <summary>
        /// Only speaks and never succeeds. The line depends on which hero talks, and nothing is
        /// added for a non-Dialog task type.
        /// </summary>
        private void _taskDoIndex2(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            dialogData.IsSuccess = false;

            if (taskModel.TaskType == TaskTypes.Dialog)
            {
                if (heroType == UserStateData.HeroTypes.Hero1)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("There is nothing to do here.", "Нечего мне сейчас тут делать."));
                }
                else
                {
                    dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Somehow I will be invited to visit..", "Как нибудь меня пригласят в гости.."));
                }
            }
        }

        /// <summary>
        /// Grants the fishing rod. Success comes from IsTaskCompleted on task 4 with argument 1,
        /// but a Dialog-type task forces it back to false. The rod is therefore handed out only
        /// after this task becomes an Action task, which _taskDoIndex4 does after its quest-1 talk.
        /// </summary>
        private void _taskDoIndex3(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;            

            // The value is computed before the type check, so it decides the outcome only on the
            // Action path.
            dialogData.IsSuccess = RenlatiaLife.Tasks.IsTaskCompleted(worldNum, TasksDTO.World1Task4MillerMissingRecommend, 1);
                        
            if (taskModel.TaskType == TaskTypes.Dialog)
            {
                dialogData.IsSuccess = false;
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("It looks like a boatman's house. And what do I do in a strange home?", "Похоже на дом лодочника. И что мне делать в чужом доме?"));
            }
            // On success the game is saved and this task is closed. Task 1 becomes an enabled
            // Action task, so the rod can be traded there.
            if (dialogData.IsSuccess)
            {
                dialogData.SaveGame();
                dialogData.TasksForEnable.Add(taskModel.ChangeEnableAndHightLight(false, false));

                TaskModel taskModel1 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task1MiraleMeeting);
                dialogData.TasksForEnable.Add(taskModel1.ChangeEnableAndHightLightAndType(true, false, TaskTypes.Action));

                // The rod is added with a world position, the Vector3 passed as the last argument,
                // unlike the plain inventory changes elsewhere.
                dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(true, heroType, worldNum, ItemsDTO.World1Item2FishingRod, new Vector3(-6.5f, -1.5f, -57.15f)));
            }
        }

        /// <summary>
        /// Handles the conversation with World1Perc2 across two phases of the story. Hero2 is
        /// always turned away first. Otherwise, with Hero1 and a Dialog-type task, the reply
        /// depends on whether task 7 is active, whether the hero holds the rod, and whether the
        /// quest is 0, 1 or 2.
        /// </summary>
        private void _taskDoIndex4(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            // Bubble position and facing are set before any early return, so they apply to every
            // reply from this handler.
            dialogData.BubblePerces = new Vector3(4f, 3f, -48.26f);
            dialogData.BubbleLookToRight = false;
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            // This return comes before the quest-60 check, so Hero2 cannot complete the job offer
            // either.
            if (heroType == UserStateData.HeroTypes.Hero2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Sorry..", "Простите.."));
                dialogData.AddDialogMsg(PercsDTO.World1Perc2, RenlatiaLife.GetString("Do not even ask me anything. I am really busy.", "Даже не спрашивай ничего. Я очень занят."));

                return;
            }

            // The literals 60 and 61 are shared with _taskDoIndex50. That handler writes 60
            // directly on this model and later requires 61 to hand over the castle key. The offer
            // assigns 61 directly, closes the task through ChangeEnable(false), and returns before
            // the task 3 tail below.
            if (taskModel.QuestNum == 60)
            {
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I’ve found a job for you?", "Я, кажется, нашел для тебя работу!"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc2, RenlatiaLife.GetString("Oh, Really?!", "Да ладно?!"));
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Come to Mizeron later. I’ll let him know you’re ready to work for him.", "Подойди потом к Мизерону. Я ему сообщу, что ты готов на него работать."));

                dialogData.IsSuccess = true;
                taskModel.QuestNum = 61;

                dialogData.TasksForEnable.Add(taskModel.ChangeEnable(false));
                return;
            }

            // Reached only by Hero1 outside quest 60, so the Hero2 test inside this block finds
            // Hero1.
            if (taskModel.TaskType == TaskTypes.Dialog)
            {
                if (heroType == UserStateData.HeroTypes.Hero2)
                {
                    dialogData.AddDialogMsg(PercsDTO.World1Perc2, RenlatiaLife.GetString("Do not even ask me anything. I am really busy.", "Даже не спрашивай ничего. Я очень занят."));
                }
                else
                {
                    TaskModel fishTaskModel = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task7TheFish);
                    // While task 7 is inactive the hero gets the same brush-off as at quest 0,
                    // whatever this task's quest number.
                    if (fishTaskModel.IsActive == false)
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Oh, what are you doing? Looks interesting!", "Ой, а что это Вы делаете? Интересненько!"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc2, RenlatiaLife.GetString("Leave me alone! I’m busy.. Are you blind?!", "Чё? Отвали! Не видишь что ли, я занят!"));
                        return;
                    }

                    // The rod is checked before the quest number, so a hero holding the rod always
                    // hears the go-fish line, even at quest 1.
                    if (RenlatiaLife.UserState.HasHeroInventory(worldNum, heroType, ItemsDTO.World1Item2FishingRod))
                    {
                        dialogData.AddDialogMsg(PercsDTO.World1Perc2, RenlatiaLife.GetString("Oh, you've already found the fishing rod. Go and catch yourself a fish.", "О, ты уже нашел удочку. Так пойди и поймай себе рыбу уже."));
                    }
                    else if (taskModel.QuestNum <= 0)
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Oh, what are you doing? Looks interesting!", "Ой, а что это Вы делаете? Интересненько!"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc2, RenlatiaLife.GetString("Leave me alone! I’m busy.. Are you blind?!", "Чё? Отвали! Не видишь что ли, я занят!"));
                    }
                    else if (taskModel.QuestNum == 1)
                    {
                        // Quest 1 is given by _taskChangingTask4 once task 7 has progressed. This
                        // talk queues quest 2 and sets success, which enables task 3 below so the
                        // rod can be collected there.
                        dialogData.IsSuccess = true;

                        dialogData.TasksForEnable.Add(taskModel.ChangeQuest(2));

                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Hey, man! Wanna earn some extra money? Catch me fish!", "Эй, мужик! Хочешь подзаработать? Поймай мне рыбу!"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc2, RenlatiaLife.GetString("What?! I don’t need handouts – I need work! Catch your fish by your own.", "Чё? Не нужны мне подачки, мне работа нужна! Лови свою рыбу сам."));

                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("But I do not know how to fish and have no fishing rod!", "Но я не умею, да и нечем."));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc2, RenlatiaLife.GetString("Go to my house and take a fishing rod, and then learn to fish. Take as much fish as you want!", "Пойди и возьми у меня дома удочку, и иди учись ловить. И поймай себе сколько хочешь рыбы."));
                    }
                    else if (taskModel.QuestNum == 2)
                    {
                        // Quest 2 repeats the instruction without success, so task 3 is not
                        // touched again.
                        dialogData.AddDialogMsg(PercsDTO.World1Perc2, RenlatiaLife.GetString("What? Go to my house and take a fishing rod, and then learn to fish. Take as much fish as you want!", "Чё? Мне сейчас некогда. Иди, найди у меня дома удочку. И налови себе сам сколько хочешь."));
                    }
                }
            }

            // Only the quest-1 branch reaches this with success.
            if (dialogData.IsSuccess)
            {
                TaskModel taskModel3 = RenlatiaLife.Tasks.GetTaskModel(taskModel.WorldNum, TasksDTO.World1Task3BoatMissing);
                // Task 3 is switched to an enabled Action task only if it is still active, so a
                // task 3 already closed by the fish hand-over is not revived.
                if (taskModel3.IsActive)
                {
                    dialogData.TasksForEnable.Add(taskModel3.ChangeEnableAndHightLightAndType(true, false, TaskTypes.Action));
                }
            }
        }

        /// <summary>
        /// Builds the change record for task 4 that _taskDoIndex7 queues. Task 4 reaches quest 1
        /// only through this helper, and only at the moment task 7 succeeds.
        /// </summary>
        private TaskDialogTaskForEnable _taskChangingTask4()
        {
            // An inactive task 4 gets an empty ChangeNone record and is left as it is.
            TaskModel taskModel4 = RenlatiaLife.Tasks.GetTaskModel(TasksDTO.World1, TasksDTO.World1Task4MillerMissingRecommend);
            if (taskModel4.IsActive == false)            
                return taskModel4.ChangeNone();        

            TaskModel taskModel7 = RenlatiaLife.Tasks.GetTaskModel(TasksDTO.World1, TasksDTO.World1Task7TheFish);
            // Once task 7's quest is above 0 the record also carries ChangeQuest(1), which unlocks
            // the quest-1 conversation in _taskDoIndex4. With task 7 still at 0 the record is a
            // plain ChangeNone.
            if (taskModel7.QuestNum > 0)            
                return taskModel4.ChangeNone()
                    .ChangeQuest(1);

            return taskModel4.ChangeNone();
        }

        /// <summary>
        /// Tutorial sign text spoken by World1Perc3, which always succeeds. The task stays enabled
        /// without highlight, so it can be read again.
        /// </summary>
        private void _taskDoIndex5(TaskModel taskModel, ref TaskDialogData dialogData)
        {
            dialogData.IsSuccess = false;

            dialogData.IsSuccess = true;
            dialogData.AddDialogMsg(PercsDTO.World1Perc3, RenlatiaLife.GetString("You can interact with other characters and interact with objects just ran up to them and pressing the action button.", "Ты можешь общаться с другими персонажами и взаимодействовать с предметами, просто подбежав к ним и нажав кнопку действия."));
            dialogData.AddDialogMsg(PercsDTO.World1Perc3, RenlatiaLife.GetString("Remember, characters in this world can give clues that will help to solve problems. Do not be shy, talk! Good luck.", "Помни, персонажи в этом мире могут дать подсказки, которые помогут для решения задачи. Не стесняйся, общайся! Удачи."));

            if (dialogData.IsSuccess)
            {
                // The quest rises from 0 (or below) to 1 only once; repeated reads leave it at 1.
                if (taskModel.QuestNum <= 0)
                {
                    taskModel.QuestNum++;
                }
                dialogData.TasksForEnable.Add(taskModel.ChangeEnableAndHightLight(true, false));
            }
        }

        /// <summary>
        /// Reaction to the obstacle on the road. Any Dialog-type interaction succeeds, and a
        /// non-Dialog type does nothing. The quest goes from 0 to 1 at most once, and that 1 is
        /// what lets _taskDoIndex7 start the fish request.
        /// </summary>
        private void _taskDoIndex6(TaskModel taskModel, ref TaskDialogData dialogData)
        {
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            if (taskModel.TaskType == TaskTypes.Dialog)
            {
                dialogData.IsSuccess = true;

                // Task 7 at quest 0 means the request has not been made yet, so the hero only
                // wonders about the obstacle. Afterwards he repeats the instruction to bring a
                // fish.
                TaskModel taskModel7 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task7TheFish);
                if (taskModel7.QuestNum <= 0)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Wow! What the trash is on the road? And how did it get here? We’ll deal with it.", "Опачки! Что это за фигня на дороге? И как оно сюда попало? Разберемся."));
                }
                else
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Find a fish and take it to a crazy old man in a suit. He’ll open it somehow. It's worth a look.", "Нужно найти рыбу и отнеси ее чокнутому старику в костюме, тогда он ее как-то откроет. На это стоит посмотреть."));
                }
            }

            if (dialogData.IsSuccess)
            {
                // Guarded so the counter stays at 1 however often the obstacle is examined.
                if (taskModel.QuestNum <= 0)
                {
                    taskModel.QuestNum++;
                }
                dialogData.TasksForEnable.Add(taskModel.ChangeHightLight(false));
            }
        }

        /// <summary>
        /// Fish request and hand-over, talking to World1Perc4. As a Dialog task it explains that a
        /// fish is needed. As an Action task, which _taskChangingTask7 sets, it succeeds only if
        /// the talking hero holds a fish.
        /// </summary>
        private void _taskDoIndex7(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            // Bubble settings come first so they apply to every outcome, including the non-success
            // lines.
            dialogData.BubblePerces = new Vector3(2.5f, 3f, -71.45f);
            dialogData.BubbleLookToRight = true;
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;
            // isActionTask records that success came from the hand-over. The shared success block
            // below must tell a request talk from a delivery, because both set IsSuccess.
            bool isActionTask = false;

            if (taskModel.TaskType == TaskTypes.Dialog)
            {
                // Below quest 5 the request is still open. At quest 5 or above the fish has been
                // delivered.
                if (taskModel.QuestNum < 5)
                {                                          
                    // Quest 2 means the request has already been made, so the explanation is
                    // repeated without success and without a second E1_BringFish start.
                    if (taskModel.QuestNum == 2)
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Hey, old man! There's a stone on the road. How can I remove it?", "Эй, старик! Там на дороге какой-то камень. Как можно его убрать?"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc4, RenlatiaLife.GetString("Good morning! I mistakenly applied magic and closed the way. I’m sorry, I didn’t want it.", "И тебе доброе утро. Прошу прощения, это я по ошибке наколдовал и закрыл проход. Я не хотел."));
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Well done! How can I get through now? I need to get to the farm.", "Ну, молодец! И как мне пройти теперь? Мне нужно попасть на ферму."));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc4, RenlatiaLife.GetString("I can remove this cobblestone with magic ... do not laugh! Well, I need fish for this. Yeah, you’ve heard right – I need fish!", "Этот булыжник я могу убрать магией.. не смейся. Но для этого мне нужна рыба. Да да, именно рыба."));
                    }
                    else
                    {
                        TaskModel taskModel6 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task6SignTask);
                        // The request needs task 6 above 0, meaning the obstacle has been
                        // examined. For example, task 6 at 0 gives only a laugh, while task 6 at 1
                        // sets quest 2 and starts E1_BringFish.
                        if (taskModel6.QuestNum > 0)
                        {
                            dialogData.IsSuccess = true;
                            taskModel.QuestNum = 2;

                            dialogData.BigQuestChange1.SetAsNew(TaskBigs.E1_BringFish);

                            dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Hey, old man! There's a stone on the road. How can I remove it?", "Эй, старик! Там на дороге какой-то камень. Как можно его убрать?"));
                            dialogData.AddDialogMsg(PercsDTO.World1Perc4, RenlatiaLife.GetString("Good morning! I mistakenly applied magic and closed the way. I’m sorry, I didn’t want it.", "И тебе доброе утро. Прошу прощения, это я по ошибке наколдовал и закрыл проход. Я не хотел."));
                            dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Well done! How can I get through now? I need to get to the farm.", "Ну, молодец! И как мне пройти теперь? Мне нужно попасть на ферму."));
                            dialogData.AddDialogMsg(PercsDTO.World1Perc4, RenlatiaLife.GetString("I can remove this cobblestone with magic ... do not laugh! Well, I need fish for this. Yeah, you’ve heard right – I need fish!", "Этот булыжник я могу убрать магией.. не смейся. Но для этого мне нужна рыба. Да да, именно рыба."));
                        }
                        else
                        {
                            dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Hmm.. what a strange 'magician!' Ha-ha!", "Хм.. Какой странный. Колдует что ли? Ха ха.."));
                        }
                    }
                }
                else
                {
                    // From quest 5 on, which the hand-over sets, the character only remarks on the
                    // weather.
                    dialogData.AddDialogMsg(PercsDTO.World1Perc4, RenlatiaLife.GetString("Good, lovely weather!", "Хорошая, нынче, погода."));
                }
            }
            else if (taskModel.TaskType == TaskTypes.Action)
            {
                // The Action branch checks only for the fish and adds no message.
                dialogData.IsSuccess = RenlatiaLife.UserState.HasHeroInventory(worldNum, heroType, ItemsDTO.World1Item1Fish);
                isActionTask = dialogData.IsSuccess;
            }            

            // Runs for both a successful request and a delivery. The highlight is dropped and task
            // 4 is updated through _taskChangingTask4, which gives it quest 1 once task 7's stored
            // quest is above 0.
            if (dialogData.IsSuccess)
            {
                dialogData.TasksForEnable.Add(taskModel.ChangeHightLight(false));
                dialogData.TasksForEnable.Add(_taskChangingTask4());

                // The delivery-only part. It saves, completes E1_BringFish, and then rewires the
                // surrounding tasks for the next stage.
                if (isActionTask)
                {
                    dialogData.SaveGame();
                    dialogData.BigQuestChange1.SetAsCompleted(TaskBigs.E1_BringFish);
                    // Quest 5 is the threshold TaskCompletedDoResort uses for Door1 and
                    // AfterTaskDialog uses for the magic pose.
                    taskModel.QuestNum = 5;
                    // The task is closed and returned to Dialog type, so the weather line is what
                    // later interactions would produce.
                    dialogData.TasksForEnable.Add(taskModel.ChangeEnableAndHightLightAndType(false, false, TaskTypes.Dialog));

                    // Task 18 is enabled for its episode-3 use, and the fish is removed from the
                    // hero who delivered it.
                    TaskModel taskModel18 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task18MillerRecommend);
                    dialogData.TasksForEnable.Add(taskModel18.ChangeEnableAndHightLight(true, false));

                    dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(false, heroType, worldNum, ItemsDTO.World1Item1Fish));

                    // Tasks 6, 3 and 4 belong to the fish stage and are closed here. The change
                    // from _taskChangingTask4 was queued earlier in the same list.
                    TaskModel taskModel6 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task6SignTask);
                    dialogData.TasksForEnable.Add(taskModel6.ChangeEnableAndHightLight(false, false));

                    TaskModel taskModel3 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task3BoatMissing);
                    dialogData.TasksForEnable.Add(taskModel3.ChangeEnableAndHightLight(false, false));

                    TaskModel taskModel4 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task4MillerMissingRecommend);
                    dialogData.TasksForEnable.Add(taskModel4.ChangeEnableAndHightLight(false, false));

                    // Task 20 is enabled and highlighted as the next goal, the farm gate.
                    TaskModel taskModel20 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task20DocsAccessChecker);
                    dialogData.TasksForEnable.Add(taskModel20.ChangeEnableAndHightLight(true, true));
                }
            }
        }
        
        /// <summary>
        /// Builds the change record for task 7 that _taskDoIndex1 queues after the fish is caught.
        /// </summary>
        private TaskDialogTaskForEnable _taskChangingTask7()
        {
            TaskModel taskModel7 = RenlatiaLife.Tasks.GetTaskModel(TasksDTO.World1, TasksDTO.World1Task7TheFish);
            // An inactive task 7 gets ChangeNone.
            if (taskModel7.IsActive == false)
                return taskModel7.ChangeNone();

            // Below quest 5 task 7 becomes enabled, highlighted and of Action type, so the fish
            // can be handed over. At 5 or above it is left alone.
            if (taskModel7.QuestNum < 5)
                return taskModel7.ChangeEnableAndHightLightAndType(true, true, TaskTypes.Action);

            return taskModel7.ChangeNone();
        }

        /// <summary>
        /// Describes the beetle obstacle; the line is added on every call.
        /// </summary>
        private void _taskDoIndex55(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Beetle! Probably a dung. I need to find his master to remove it. It interferes with the passage.", "О! Жук. Наверняка навозный. Надо найти его хозяина, чтобы его убрал. Оно мешает проходу."));
            
            // From quest 2 on the method returns after the line with IsSuccess still false, so
            // only the first visit moves anything.
            if (taskModel.QuestNum >= 2)
                return;
            
            // The first call with quest below 2 succeeds and moves both this task and task 56 to
            // quest 2. Task 56 needs a quest from 2 to 5 before its character will deal with the
            // obstacle.
            dialogData.IsSuccess = true;   

            TaskModel taskModel56 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task56BeetleChanger);

            dialogData.TasksForEnable.Add(taskModel.ChangeQuest(2));
            dialogData.TasksForEnable.Add(taskModel56.ChangeQuest(2));
        }

        /// <summary>
        /// Talk with World1Perc13 about the beetle. Hero2 only gets small talk.
        /// </summary>
        private void _taskDoIndex56(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            dialogData.BubbleLookToRight = true;
            dialogData.BubblePerces = new Vector3(-20.4f, 3f, -113.26f);

            // Hero2 is checked before the quest range, so only Hero1 can clear the obstacle.
            if (heroType == UserStateData.HeroTypes.Hero2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Eh, you have a good house.", "Эх, хороший у тебя домик."));
                dialogData.AddDialogMsg(PercsDTO.World1Perc13, RenlatiaLife.GetString("Thank you. But I have to go to work.", "Спасибо. Но надо мне идти на работу."));
            }
            else if (taskModel.QuestNum >= 2 && taskModel.QuestNum <= 5)
            {
                // Quest 2 to 5 is reached only through _taskDoIndex55. Success closes task 55 and
                // queues quest 6, the value at which TaskCompletedDoResort frees StopLogicNearBug.
                TaskModel taskModel55 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task55BeetleTask);
                dialogData.IsSuccess = true;

                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Man! There is some trash on the road. Is this your pet? Get him out of the way.", "Мужик! там на дороге какая-то шняга. Это твой питомец? Убери его с дороги."));
                dialogData.AddDialogMsg(PercsDTO.World1Perc13, RenlatiaLife.GetString("There's a bug! Be careful! They are very dangerous.", "Там жук! Будь осторожен! Они очень опасны."));
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Pff. Afraid of a dung beetle? Oh sure. If it is not needed by anyone, then I will clean it myself.", "Пфф. Бояться навозного жука? Да конечно. Сами бойтесь. Если он никому не нужен, тогда я его сам уберу."));
                
                dialogData.TasksForEnable.Add(taskModel55.ChangeEnableAndHightLight(false, false));

                dialogData.TasksForEnable.Add(taskModel.ChangeQuest(6));
            }
            else
            {
                // At quest 0 or 1 (obstacle not yet seen) or 6 and above (already handled), Hero1
                // hears a dismissive line.
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("A man of some sort. Why should I talk to him.", "Мужик какой-то. Чего мне с ним разговаривать."));
            }
        }

        /// <summary>
        /// Farm gate in two stages: the first visit as a Dialog task, then unlocking as an Action
        /// task.
        /// </summary>
        private void _taskDoIndex20(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            if (taskModel.TaskType == TaskTypes.Dialog)
            {
                // This line is added on every Dialog visit, including visits after Quest2 when
                // nothing else changes.
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("What’s going on? It’s closed.. Where is Jack? Well, I need to get to the local mayor to find out.", "Что за дела?! Закрыто, и Ивана нету. Ладно, пойду к местному мэру, все выясню."));

                // The first visit sets Quest2 directly. _taskDoIndex23 waits for task 20 to reach
                // this value before the mayor engages.
                if (taskModel.QuestNum < TasksDTO.World1Task20DocsAccessCheckerQuest2)
                {
                    dialogData.IsSuccess = true;
                    taskModel.QuestNum = TasksDTO.World1Task20DocsAccessCheckerQuest2;

                    dialogData.BigQuestChange1.SetAsCompleted(TaskBigs.E1_GotoFarm);
                    dialogData.BigQuestChange2.SetAsNew(TaskBigs.E1_TalkMayor1);

                    TaskModel taskModel23 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task23Mayor);
                    // Task 23 is highlighted and this task turns into an Action task, so the next
                    // interaction uses the key branch.
                    dialogData.TasksForEnable.Add(taskModel23.ChangeHightLight(true));

                    dialogData.TasksForEnable.Add(taskModel.ChangeTaskType(TaskTypes.Action));
                }
            }
            else
            {
                // The Action branch needs World1Item6FarmKey, which the mayor gives at Quest5 of
                // task 23.
                dialogData.IsSuccess = RenlatiaLife.UserState.HasHeroInventory(worldNum, heroType, ItemsDTO.World1Item6FarmKey);
                if (dialogData.IsSuccess)
                {                    
                    // Quest9 opens Door3 in TaskCompletedDoResort and lets the bank in
                    // _taskDoIndex29 start paying out.
                    taskModel.QuestNum = TasksDTO.World1Task20DocsAccessCheckerQuest9;
                    dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(false, heroType, worldNum, ItemsDTO.World1Item6FarmKey));

                    // E1_GetFarm completes and E1_RequestBank starts, and the task is then closed.
                    dialogData.BigQuestChange1.SetAsCompleted(TaskBigs.E1_GetFarm);
                    dialogData.BigQuestChange2.SetAsNew(TaskBigs.E1_RequestBank);

                    //force end task
                    dialogData.TasksForEnable.Add(taskModel.ChangeEnableAndHightLight(false, false));
                }
            }

            // Both success paths drop the highlight. The Action path has already queued a change
            // disabling the task.
            if (dialogData.IsSuccess)
            {
                dialogData.TasksForEnable.Add(taskModel.ChangeHightLight(false));
            }
        }

        /// <summary>
        /// Succeeds only if the talking hero holds the item whose index is in bribe (3). That item
        /// is queued for removal, the quest is set to Quest2 so TaskCompletedDoResort opens Door4,
        /// and the task is closed. Without the item nothing changes and no message is added.
        /// </summary>
        private void _taskDoIndex21(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;
            
            int bribe = 3;
            dialogData.IsSuccess = dialogData.IsSuccess = RenlatiaLife.UserState.HasHeroInventory(worldNum, heroType, bribe);
            if (dialogData.IsSuccess)
            {
                taskModel.QuestNum = TasksDTO.World1Task21MayorConversationQuest2;

                dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(false, heroType, worldNum, bribe));

                dialogData.TasksForEnable.Add(taskModel.ChangeEnableAndHightLight(false, false));
            }
        }

        /// <summary>
        /// Source of World1Item10Milk. Hero1 refuses and returns before any quest check.
        /// </summary>
        private void _taskDoIndex40(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            if (heroType == UserStateData.HeroTypes.Hero1)
            {
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Uh, no! I won’t touch that cow! ", "Ээээ нет. Я не притронусь к корове."));
                return;
            }

            // Below quest 2 Hero2 only remarks on the animal. Task 18 raises this task to 2 in
            // episode 3.
            if (taskModel.QuestNum < 2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Quite a good cow, but we have nothing to do with it.", "Хорошая у нас коровка. Но пока мне с ней нечего делать."));
            }
            else
            {
                // Success drops the quest to 1, so each milking needs task 18 to raise the quest
                // to 2 again.
                dialogData.IsSuccess = true;
                dialogData.TasksForEnable.Add(taskModel.ChangeQuest(1));
                dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(true, heroType, worldNum, ItemsDTO.World1Item10Milk));
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("It’s time to milk the cow.", "Пора доить корову."));
            }
        }

        /// <summary>
        /// Flavor text only; IsSuccess stays false for either hero.
        /// </summary>
        private void _taskDoIndex47(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            dialogData.IsSuccess = false;

            if (heroType == UserStateData.HeroTypes.Hero1)
            {
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Trash..", "Хлам какой-то.."));
            }
            else if (heroType == UserStateData.HeroTypes.Hero2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Warehouse as a warehouse, and why does not Rich like it?", "Склад как склад, и чего Ричу не нравится?"));
            }
        }

        /// <summary>
        /// Mayor conversation with World1Perc5, the hub of this world. Each episode branch reads
        /// this task's quest and other tasks' quests to advance the story, including the episode
        /// changes from 2 to 3 and from 3 to 4. Checks run in order and the first match returns, so
        /// moving a check changes which step wins.
        /// </summary>
        private void _taskDoIndex23(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            // heroIndex is used as the speaker where either hero may say the line. C_SELF_NUMBER
            // and C_NOT_SELF_NUMBER are used where the speaker is fixed.
            dialogData.BubbleLookToRight = true;

            int taskLevel = RenlatiaLife.UserState.EpisodeNum;
            int heroIndex = HeroIndex(heroType);
            // Episodes 1, 2 and 7 always return inside their branch. Episodes 3, 4 and 5 can fall
            // through when no check matches, and episode 6 has no branch, so those cases end at
            // the generic lines.
            if (taskLevel == 1)
            {
                // Before Quest2 the mayor engages only after task 20 has reached Quest2, meaning
                // the farm gate was visited.
                if (taskModel.QuestNum < TasksDTO.World1Task23MayorQuest2)
                {
                    TaskModel taskModelJackDocsChecker = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task20DocsAccessChecker);
                    if (taskModelJackDocsChecker.QuestNum < TasksDTO.World1Task20DocsAccessCheckerQuest2)
                    {
                        dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("uuhhh.. working day has not started yet!", "ууууххххх.. рабочий день еще не начался!"));
                    }
                    else
                    {
                        // Success sets Quest2 directly, completes E1_TalkMayor1 and starts
                        // E1_FindJack. Task 20 becomes an Action task and task 28 is highlighted.
                        dialogData.IsSuccess = true;                        
                        taskModel.QuestNum = TasksDTO.World1Task23MayorQuest2;

                        dialogData.BigQuestChange2.SetAsNew(TaskBigs.E1_FindJack);
                        dialogData.BigQuestChange1.SetAsCompleted(TaskBigs.E1_TalkMayor1);

                        dialogData.TasksForEnable.Add(taskModel.ChangeHightLight(false));

                        dialogData.TasksForEnable.Add(taskModelJackDocsChecker.ChangeTaskType(TaskTypes.Action));

                        TaskModel taskModel28 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task28AdditionalInfoTalk);
                        dialogData.TasksForEnable.Add(taskModel28.ChangeHightLight(true));

                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("You’re the mayor, as I understand? I need to get access to my farm. I'm the owner.", "Я так понимаю вы мэр? Мне нужен доступ на мою ферму. Я владелец."));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("I can’t let the first comer get in. Please provide the correspondent documents. Ask your employee to bring them.", "Я не могу пустить кого попало. Мне нужны документы на собственность. Попросите вашего сотрудника их принести."));
                    }
                }
                else if (taskModel.QuestNum == TasksDTO.World1Task23MayorQuest2)
                {
                    // At Quest2 the talking hero must hold World1Item4DocsForFarm. The documents
                    // are consumed, E1_BringDocs completes and E1_GetFarm starts.
                    dialogData.IsSuccess = RenlatiaLife.UserState.HasHeroInventory(worldNum, heroType, ItemsDTO.World1Item4DocsForFarm);
                    if (dialogData.IsSuccess)
                    {                        
                        // Both heroes queue Quest3. Hero1 also queues Quest4 after it and so skips
                        // the Quest3 stage, while Hero2 is told to bring the owner and leaves the
                        // task at Quest3.
                        dialogData.TasksForEnable.Add(taskModel.ChangeQuest(TasksDTO.World1Task23MayorQuest3));

                        dialogData.BigQuestChange1.SetAsCompleted(TaskBigs.E1_BringDocs);
                        dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(false, heroType, worldNum, ItemsDTO.World1Item4DocsForFarm));
                        dialogData.BigQuestChange2.SetAsNew(TaskBigs.E1_GetFarm);

                        dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("Here are the documents. Look.", "Вот, я принес документы на ферму."));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("Yes, I see. However, I still can’t let you in.", "Да, вижу. Но я все равно не могу дать вам доступ к ферме."));
                        dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("But why? I’ve just provided you with all the necessary documents!", "Но как так? Мы же принесли документы."));
                        if (heroType == UserStateData.HeroTypes.Hero1)
                        {
                            dialogData.TasksForEnable.Add(taskModel.ChangeQuest(TasksDTO.World1Task23MayorQuest4));

                            dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("The working day has not yet begun. Talk to my daughter Kathy on this subject.", "У меня еще не начался рабочий день. Поговорите с моей дочерью Катей на эту тему."));
                        }
						else
						{
                            dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("At first, show me the owner!", "Для начала, я должен увидеть владельца!"));
                        }
                    }
                    else
                    {
                        // Without the documents the mayor asks for them. The wording depends on
                        // which hero talks, but the quest stays at Quest2.
                        if (heroType == UserStateData.HeroTypes.Hero1)
                        {
                            dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I need to get access to my farm. I'm the owner.", "Мне нужен доступ на мою ферму. Я владелец."));
                            dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("I can’t let the first comer get in. Please provide the correspondent documents. Ask your employee to bring them.", "Я не могу пустить кого попало. Мне нужны документы на собственность. Попросите вашего сотрудника их принести."));
                        }
                        else
                        {
                            dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("I am the employee of the farm, and I can confirm that Rich is the owner.", "Я сотрудник фермы и могу подтвердить, что Рич является владельцем."));
                            dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("Fine. But please provide me with the documents.", "Хорошо, но для этого мне нужны документы."));
                        }
                    }
                }
                else if (taskModel.QuestNum == TasksDTO.World1Task23MayorQuest3)
                {
                    // At Quest3 only Hero1 advances, to Quest4, and task 28 is highlighted for the
                    // next talk.
                    if (heroType == UserStateData.HeroTypes.Hero1)
                    {
                        dialogData.IsSuccess = true;   
                        
                        dialogData.TasksForEnable.Add(taskModel.ChangeQuest(TasksDTO.World1Task23MayorQuest4));
                        
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I am the owner of the farm. What do you want?", "Я владелец фермы, что вы хотели?"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("I see, but I can’t give access to the farm.", "Вижу, но я не могу дать доступ к ферме."));
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Then why did you call me? How can I get my farm back?", "А чего тогда звал? Как вернуть мне мою ферму?"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("The working day has not yet begun. Talk to my daughter Kathy on this subject.", "У меня еще не начался рабочий день. Поговорите с моей дочерью Катей на эту тему."));

                        TaskModel taskModel28 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task28AdditionalInfoTalk);
                        dialogData.TasksForEnable.Add(taskModel28.ChangeHightLight(true));
                    }
					else
					{
                        dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("At first, show me the owner!", "Для начала я должен увидеть владельца!"));
                    }
                }
                else if (taskModel.QuestNum == TasksDTO.World1Task23MayorQuest4)
                {
                    // At Quest4 the mayor deals only once task 28 has reached Quest3. Hero2 sets
                    // that value by talking in _taskDoIndex28 while the mayor is at this same
                    // stage.
                    TaskModel taskModel28 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task28AdditionalInfoTalk);
                    if (taskModel28.QuestNum >= TasksDTO.World1Task28AdditionalInfoTalkQuest3)                        
                    {
                        if (heroType == UserStateData.HeroTypes.Hero1)
                        {
                            // Hero1 then reaches Quest5 and receives World1Item6FarmKey, which
                            // task 20 consumes. Bribe is set to 90000.
                            dialogData.IsSuccess = true;

                            dialogData.TasksForEnable.Add(taskModel.ChangeQuest(TasksDTO.World1Task23MayorQuest5));
                            dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(true, heroType, worldNum, ItemsDTO.World1Item6FarmKey));

                            dialogData.Bribe = 90000;

                            dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Hmm.. I think I know to negotiate. How much?", "Так, я кажется знаю как можно договориться. Сколько?"));
                            dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("Well.. hmmm.. look..", "Эммм.. ну как сказать.. вот смотри.."));
                        }
						else
						{
                            dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Uhmm.. okay, let’s wait for Rich.", "Эммм.. ладно, сейчас Рич придет поговорит."));
						}
					}
					else
					{
                        dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("But why you can’t give me the access?", "Но почему нельзя дать доступ к ферме?"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("Don’t ask me! Talk to my daughter.", "Нет нет, и не спрашивайте. Уточните у моей дочери."));
                    }
                }
                else if (taskModel.QuestNum == TasksDTO.World1Task23MayorQuest5)
                {
                    // From Quest5 the mayor only points to the farm and the bank. Any other quest
                    // value in episode 1 gives placeholder lines.
                    if (heroType == UserStateData.HeroTypes.Hero1)
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Finally, we’ve got the access. What’s next?", "Ну вот, на ферму есть доступ. Что дальше?"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("Open the farm and go to the bank to ask for your money.", "Сходи открой ферму и зайди в банк. Уточни про свои деньги."));
                    }
                    else
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("What a hard work is to manage the city!", "Тяжелая это работа, управлять городом."));
                    }
                }
                else
                {
                    if (heroType == UserStateData.HeroTypes.Hero1)
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("...", "..."));
                    }
                    else
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("...", "..."));
                    }
                }
                // Episode 1 always ends here and never reaches the generic lines.
                return;
            }
            else if (taskLevel == 2)
            {
                // In episode 2 any Hero2 talk closes the episode, whatever this task's quest. The
                // quest becomes Quest21, which both episode 3 in this handler and _taskDoIndex28
                // check.
                if (heroType == UserStateData.HeroTypes.Hero2)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Here I am. We can work on a farm, and you can make payments.", "А вот и я. Все. Мы можем работать на ферме и вы можете произвести выплаты."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("You have problems. Rich illegally helped you to escape. Now you are hunted by Fogners. All payments are frozen.", "У вас проблемы. Рич незаконно помог тебе сбежать. Теперь на вас охотятся Фогнеры. И все выплаты заморожены."));
                    dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("So what should we do?", "И что нам делать?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("You need to resolve the issue with the authorities. Talk to my daughter.", "Вам надо как-то решить вопрос с властью. Поговорите с моей дочерью."));

                    taskModel.QuestNum = TasksDTO.World1Task23MayorQuest21;
                    dialogData.IsSuccess = true;

                    // DoDark is set, E2_SaveJack completes and E3_TalkToKathy starts.
                    dialogData.DoDark = true;
                    dialogData.BigQuestChange1.SetAsCompleted(TaskBigs.E2_SaveJack);
                    dialogData.BigQuestChange2.SetAsNew(TaskBigs.E3_TalkToKathy);

                    // Control goes to Hero1. Hero1 moves to _startPosDotPlacer1 and Hero2 to
                    // _startPosDotPlacer2, with every CanMove flag copied.
                    dialogData.CurrentHero.Change(UserStateData.HeroTypes.Hero1);
                    dialogData.Hero1Changes.HasChangePosition = true;
                    dialogData.Hero1Changes.Position = _startPosDotPlacer1.Position;
                    dialogData.Hero1Changes.CanMoveUp = _startPosDotPlacer1.CanMoveUp;
                    dialogData.Hero1Changes.CanMoveRight = _startPosDotPlacer1.CanMoveRight;
                    dialogData.Hero1Changes.CanMoveDown = _startPosDotPlacer1.CanMoveDown;
                    dialogData.Hero1Changes.CanMoveLeft = _startPosDotPlacer1.CanMoveLeft;

                    dialogData.Hero2Changes.HasChangePosition = true;
                    dialogData.Hero2Changes.Position = _startPosDotPlacer2.Position;
                    dialogData.Hero2Changes.CanMoveUp = _startPosDotPlacer2.CanMoveUp;
                    dialogData.Hero2Changes.CanMoveRight = _startPosDotPlacer2.CanMoveRight;
                    dialogData.Hero2Changes.CanMoveDown = _startPosDotPlacer2.CanMoveDown;
                    dialogData.Hero2Changes.CanMoveLeft = _startPosDotPlacer2.CanMoveLeft;

                    // ChangeEpisodeNum and StoryNum both become 3.
                    dialogData.ChangeEpisodeNum = 3;
                    dialogData.StoryNum = 3;
                    dialogData.TasksForEnable.Add(taskModel.ChangeHightLight(false));
                }
                else
                {
                    // Hero1 in episode 2 walks the rescue chain from its end backwards: task 37 at
                    // Quest6 first, then task 31 at Quest4 or 8, then task 17 at 9, then task 30.
                    // The first matching state gives its line and returns.
                    TaskModel taskModel37 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task37GuardPosition);
                    if (taskModel37.QuestNum >= TasksDTO.World1Task37GuardPositionQuest6)
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Jack will soon be at large!", "Иван скоро будет на свободе!"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("Let he come to me. I am waiting for him", "Вот как будет, пускай подойдет ко мне. Я его жду."));
                        return;
                    }

                    TaskModel taskModel31 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task31HarbosPower);
                    // Task 31 at Quest4 means the officer is waiting for a volunteer, so the mayor
                    // points toward the soldier.
                    if (taskModel31.QuestNum == TasksDTO.World1Task31HarbosPowerQuest4)
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Where can I find a volunteer for an officer?", "Где мне найти добровольца для офицера?"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("He trusts only the military. They have a soldier who is ready for anything, for the sake of money. Surely he is now cleaning the area.", "Он доверяет только военным. У них есть солдат, который на все готов, ради денег. Наверняка он сейчас занимается уборкой территории."));
                        return;
                    }

                    // Task 31 reaches 8 when the officer learns of the soldier, that is when task
                    // 32 is at Quest6.
                    if (taskModel31.QuestNum == 8)
                    {
                        // Quest 20 here means the deal is already made, so only a reminder is
                        // given.
                        if (taskModel.QuestNum == 20)
                        {
                            dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("So what’s to do next?", "Так, и что мне делать дальше?"));
                            dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("Puzzle out along with the officer.", "Разбирайся дальше с офицером."));
                        }
                        else
                        {
                            // The first talk sets quest 20 and Bribe 50000. The officer then
                            // checks quest 20 to move task 31 to 10.
                            dialogData.IsSuccess = true;
                            taskModel.QuestNum = 20;

                            dialogData.Bribe = 50000;

                            // A direct scene call made while the dialog data is built, unlike the
                            // queued task changes around it. It moves the soldier to the spot
                            // where task 37 is talked to.
                            PercBataSoldier.PlaceOnPosition(new Vector2(36f, -300f), 90f);

                            // Task 32 closes and task 37 opens, so the next soldier talk goes
                            // through _taskDoIndex37.
                            TaskModel taskModel32 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task32BataSoldierMeeting);
                            dialogData.TasksForEnable.Add(taskModel32.ChangeEnableAndHightLight(false, false));
                            dialogData.TasksForEnable.Add(taskModel37.ChangeEnableAndHightLight(true, false));

                            dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I talked to the Officer of the Battalion. He will help, but we need your silence.", "Я поговорил с Офицером в Батальоне. Он поможет, но нужно Ваше молчание."));
                            dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("I’m risking here.", "Кто бы сомневался. Но тут я рискую.."));
                            dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I understand. How much?", "Понял.. Сколько?"));
                        }
                        return;
                    }

                    TaskModel taskModel17 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task17BadJackMarketFinder);
                    // Task 17 at 9 means the pass has been bought, so the mayor sends the hero to
                    // the officer.
                    if (taskModel17.QuestNum == 9)
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Well, how can I get Jack out?", "Ну и как мне вызволить Ивана?"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("This is not my business. Negotiate with the officer of the Battalion.", "Это не моя юрисдикция. Это тебе надо решать с офицером в Батальоне."));
                        return;
                    }

                    TaskModel taskModel30 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task30GuardPosition);
                    TaskModel taskModel39 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task39SchoolVeteran);
                    // With the guard not yet visited (task 30 at 0 or below) the mayor gives
                    // directions.
                    if (taskModel30.QuestNum <= 0)
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Whereto was he imprisoned?", "И куда посадили Ивана?"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("He is now in the territory of the Battalion, namely in the former military unit. Ask there for help.", "Он сейчас на территории Батальона. Бывшая воинская часть. Обратись к ним."));
                    }
                    else if (taskModel30.QuestNum == TasksDTO.World1Task30GuardPositionQuest2)
                    {
                        // At task 30 Quest2 (guard asked for a pass) the talk succeeds and queues
                        // ChangeQuest(4) for task 39.
                        dialogData.IsSuccess = true;

                        dialogData.TasksForEnable.Add(taskModel39.ChangeQuest(4));

                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Where can I get a pass to the battalion?", "Где мне взять пропуск в батальон?"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("From the people serving there or the former militaries. Ask the veteran who Kathy is looking after.", "Они есть только у тех, кто там служит или у бывших военных. Попробуй поговорить с ветераном, за ним присматривает Катя."));
                    }
                }
                // Episode 2 always returns before the generic lines.
                return;
            }
            else if (taskLevel == 3)
            {
                // In episode 3 Hero2 declines to talk and nothing changes.
                if (heroType == UserStateData.HeroTypes.Hero2)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Can’t dare to talk to the mayor.", "Что-то я не решаюсь общаться с мэром."));
                    return;
                }

                TaskModel taskModel31 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task31HarbosPower);
                // Episode 3 closes when task 31 holds Quest31, which the officer sets after both
                // workers agree.
                if (taskModel31.QuestNum == TasksDTO.World1Task31HarbosPowerQuest31)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Listen, Kathy and me, we are planning a riot against the illegal government..", "Мы тут с Катей и батальоном планируем бунт против незаконного правительства.."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("I’ve heard about it. Alas, not only me.. You’re in trouble!", "Да, я уже слышал. И не только я. У тебя крупные проблемы.."));

                    dialogData.IsSuccess = true;
                    dialogData.DoDark = true;

                    // The literal 31 written here is the value the episode-4 branch below tests.
                    // This task is then re-enabled and highlighted.
                    taskModel.QuestNum = 31;
                    dialogData.TasksForEnable.Add(taskModel.ChangeEnableAndHightLight(true, true));

                    // Tasks 17 and 39 close and task 49 opens, and it becomes the veteran's
                    // episode-4 conversation.
                    TaskModel taskModel17 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task17BadJackMarketFinder);
                    dialogData.TasksForEnable.Add(taskModel17.ChangeEnableAndHightLight(false, false));

                    TaskModel taskModel39 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task39SchoolVeteran);
                    dialogData.TasksForEnable.Add(taskModel39.ChangeEnableAndHightLight(false, false));

                    TaskModel taskModel49 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task49FindingBadBoyAtTheMarket);
                    dialogData.TasksForEnable.Add(taskModel49.ChangeEnableAndHightLight(true, false));

                    dialogData.BigQuestChange1.SetAsCompleted(TaskBigs.E3_TalkMayor);
                    dialogData.BigQuestChange2.SetAsNew(TaskBigs.E4_RichSalvation);

                    // E3_TalkMayor completes and E4_RichSalvation starts. Hero1 takes control and
                    // moves to _startPosDotPlacer4; Hero2 is not repositioned here.
                    dialogData.CurrentHero.Change(UserStateData.HeroTypes.Hero1);
                    dialogData.Hero1Changes.HasChangePosition = true;
                    dialogData.Hero1Changes.Position = _startPosDotPlacer4.Position;
                    dialogData.Hero1Changes.CanMoveUp = _startPosDotPlacer4.CanMoveUp;
                    dialogData.Hero1Changes.CanMoveRight = _startPosDotPlacer4.CanMoveRight;
                    dialogData.Hero1Changes.CanMoveDown = _startPosDotPlacer4.CanMoveDown;
                    dialogData.Hero1Changes.CanMoveLeft = _startPosDotPlacer4.CanMoveLeft;

                    // ChangeEpisodeNum and StoryNum both become 4.
                    dialogData.ChangeEpisodeNum = 4;
                    dialogData.StoryNum = 4;
                    return;
                }

                // At Quest21, left by the episode-2 handover, the mayor only points to task 28.
                if (taskModel.QuestNum == TasksDTO.World1Task23MayorQuest21)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("What can we do with this government?", "И что нам делать с этой властью?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("Talk to my daughter.", "Поговорите с моей дочерью."));
                    return;
                }
            }
            else if (taskLevel == 4)
            {                
                // Quest 33 is set at the market-key step further down.
                if (taskModel.QuestNum == 33)
                {
                    // Either hero holding the helmet of Obedience hands it over. The quest moves
                    // to Quest34, the helmet is consumed, E4_FindHelmet completes and
                    // E4_DealHelmetWithBata starts.
                    bool hasHelmet = RenlatiaLife.UserState.HasHeroInventory(worldNum, heroType, ItemsDTO.World1Item12HelmetOfObedience);
                    if (hasHelmet)
                    {
                        dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("Here’s the helmet. We should study it.", "Вот. Вот шлем. Его надо изучить."));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("Perfect! Now we have every chance to depose the Fogners! Find out from the officer what you can do.", "Отлично. Теперь у нас все шансы прогнать этих Фогнеров. Узнай у офицера, что можно сделать."));

                        dialogData.IsSuccess = true;
                        dialogData.DoDark = false;

                        dialogData.TasksForEnable.Add(taskModel.ChangeQuest(TasksDTO.World1Task23MayorQuest34));
                        dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(false, heroType, worldNum, ItemsDTO.World1Item12HelmetOfObedience));

                        dialogData.BigQuestChange1.SetAsCompleted(TaskBigs.E4_FindHelmet);
                        dialogData.BigQuestChange2.SetAsNew(TaskBigs.E4_DealHelmetWithBata);
                        return;
                    }

                    // Without the helmet, Hero1 gets a prompt and returns, while Hero2 continues
                    // to the refusal that follows.
                    if (heroType == UserStateData.HeroTypes.Hero1)
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("What a tricky boy! I’ll get the helmet back.", "Хитрый парень. Я верну шлем."));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("Come on, come on! Less words, more deeds!", "Давай давай. Меньше слов, больше дел."));
                        return;
                    }
                }

                // From here on episode 4 serves Hero1 only.
                if (heroType == UserStateData.HeroTypes.Hero2)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Can’t dare to talk to the mayor.", "Что-то я не решаюсь общаться с мэром."));
                    return;
                }

                // At Quest34 the hint follows the later tasks. Castle access (task 52 at Quest9)
                // is checked first, then task 31 at Quest35; otherwise the hero is told to ask the
                // officer.
                if (taskModel.QuestNum == TasksDTO.World1Task23MayorQuest34)
                {
                    TaskModel taskModel52 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task52GetAccessToGov);
                    if (taskModel52.QuestNum >= TasksDTO.World1Task52GetAccessToGovQuest9)
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("We’ve got access to the castle!", "Доступ к замку получили!"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("Well done! Ask the officer about the further actions.", "Молодцы. Теперь, уточни дальнейшие действия у офицера."));
                        return;
                    }

                    TaskModel taskModel31 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task31HarbosPower);
                    if (taskModel31.QuestNum == TasksDTO.World1Task31HarbosPowerQuest35)
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("How can we get access to the castle of the government?", "Как можно получить доступ к замку правительства?"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("Talk to the chief of the market. He is the only person capable of accessing there!", "Это вам надо с начальником рынка общаться. Только он может дать туда доступ."));
                        return;
                    }

                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("We must study the helmet.", "Надо изучить шлем."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("Yes, find out from the officer what we can do.", "Да, узнай у офицера, что можно сделать."));
                    return;
                }

                // Task 49 reaches 2 when World1Perc11 is asked about the helmet while the mayor is
                // at 32.
                TaskModel taskModel49 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task49FindingBadBoyAtTheMarket);
                // This check runs before this task's own 31 and 32 checks. With the mayor at 32
                // and task 49 at 2, this branch wins.
                if (taskModel49.QuestNum == 2)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I found out! The guy, who is now in the territory of the market, stole the helmet! How can I get there?", "Я узнал. Шлем стащил парень. Он сейчас на рынке. Как мне туда попасть?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("You will have to pay tribute to the local market owner. By the way, the entrance to the market is to the south.", "Нужно будет заплатить дань местному владельцу рынка. Кстати, вход на рынок прямо на юге."));
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Well, how much?", "Ну, ясно.. сколько?"));

                    dialogData.IsSuccess = true;
                    // Bribe is set to 91830, quest 33 is queued, and World1Item14KeyForMarket is
                    // added to the talking hero.
                    dialogData.Bribe = 91830;

                    dialogData.TasksForEnable.Add(taskModel.ChangeQuest(33));
                    dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(true, heroType, worldNum, ItemsDTO.World1Item14KeyForMarket));
                    return;
                }

                // The literal 31 is the value the episode-3 handover writes. The first episode-4
                // talk sets 32 directly, completes E4_RichSalvation and starts E4_FindHelmet.
                if (taskModel.QuestNum == 31)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I found the helmet through which the Fogners receive commands.", "Я нашел шлем, через который Фогнеры получают команды.."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("How did you manage to get out? Later.. Let's get the helmet..", "Как ты выбрался? Ладно, об этом позже. Давай шлем.."));
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Oops.. it disappeared somewhere..", "Упс.. Он куда-то пропал.."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("Yeah, people either do not get out from there or become freaks!", "Да уж, оттуда либо не возвращаются, либо вот чудные.."));

                    dialogData.IsSuccess = true;
                    dialogData.DoDark = false;

                    taskModel.QuestNum = 32;
                    dialogData.TasksForEnable.Add(taskModel.ChangeEnableAndHightLight(true, false));

                    dialogData.BigQuestChange1.SetAsCompleted(TaskBigs.E4_RichSalvation);
                    dialogData.BigQuestChange2.SetAsNew(TaskBigs.E4_FindHelmet);

                    // Both heroes are repositioned with NotPlaceHeroAtTime set, using the same
                    // presets as the episode-2 handover.
                    dialogData.CurrentHero.Change(UserStateData.HeroTypes.Hero1);
                    dialogData.Hero1Changes.HasChangePosition = true;
                    dialogData.Hero1Changes.NotPlaceHeroAtTime = true;
                    dialogData.Hero1Changes.Position = _startPosDotPlacer1.Position;
                    dialogData.Hero1Changes.CanMoveUp = _startPosDotPlacer1.CanMoveUp;
                    dialogData.Hero1Changes.CanMoveRight = _startPosDotPlacer1.CanMoveRight;
                    dialogData.Hero1Changes.CanMoveDown = _startPosDotPlacer1.CanMoveDown;
                    dialogData.Hero1Changes.CanMoveLeft = _startPosDotPlacer1.CanMoveLeft;

                    dialogData.Hero2Changes.HasChangePosition = true;
                    dialogData.Hero2Changes.NotPlaceHeroAtTime = true;
                    dialogData.Hero2Changes.Position = _startPosDotPlacer2.Position;
                    dialogData.Hero2Changes.CanMoveUp = _startPosDotPlacer2.CanMoveUp;
                    dialogData.Hero2Changes.CanMoveRight = _startPosDotPlacer2.CanMoveRight;
                    dialogData.Hero2Changes.CanMoveDown = _startPosDotPlacer2.CanMoveDown;
                    dialogData.Hero2Changes.CanMoveLeft = _startPosDotPlacer2.CanMoveLeft;
                    return;
                }

                // At 32 the mayor keeps asking about the helmet until task 49 moves to 2.
                if (taskModel.QuestNum == 32)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Look, I found a helmet! It will help us understand how to depose the Fogners. Where is it..?", "Но я точно нашел шлем. Честно. Он поможет нам понять, как убрать Фогнеров. Куда же он делся.."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("Yeah, it will come in handy! Ask people you saw along the way – maybe, someone noticed you dropped it.", "Он действительно нам очень пригодится. Поспрашивай кого видел по пути. Может видели, как ты его уронил."));
                    return;
                }
            }
            else if (taskLevel == 5)
            {
                // In episode 5 Hero2 declines. Hero1 at quest 41 gets placeholder English lines,
                // and other values fall to the generic lines.
                if (heroType == UserStateData.HeroTypes.Hero2)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Can’t dare to talk to the mayor.", "Что-то я не решаюсь общаться с мэром."));
                    return;
                }

                if (taskModel.QuestNum == 41)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("...", "Что с шлемом?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("...", "..."));
                    return;
                }
            }
            else if (taskLevel == 7)
            {
                // Episode 7 always sends the hero to the bank, where _taskDoIndex29 pays out.
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("So now can I get my funds?", "Теперь я могу забрать свои деньги?"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("Sure. Go to the bank!", "Конечно, зайди в банк!"));
                return;
            }

            // Generic lines for any state that no branch above returned from.
            if (heroType == UserStateData.HeroTypes.Hero1)
            {
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Good work..", "Хорошая работка.."));
                dialogData.AddDialogMsg(PercsDTO.World1Perc5, RenlatiaLife.GetString("What?", "Что?"));
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Nothing.", "Ничего."));
            }
            else if (heroType == UserStateData.HeroTypes.Hero2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Can’t dare to talk to the mayor.", "Что-то я не решаюсь общаться с мэром."));
            }
        }

        /// <summary>
        /// Flavor text only; IsSuccess stays false and the line depends only on the hero.
        /// </summary>
        private void _taskDoIndex27(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            dialogData.IsSuccess = false;

            if (heroType == UserStateData.HeroTypes.Hero1)
            {
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("What I will talk to the chicken?", "И о чем мне говорить с курицей?"));
            }
            else
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Mmmm.. Tasty would happen if the fry chicken", "Мммм.. Вкусно получилось бы, если зажарить курицу."));
            }
        }

        /// <summary>
        /// Talk at World1Perc6's spot, where the stage in episode 1 depends on the mayor's progress
        /// in task 23. Success moves this task to Quest2 (Hero1, after the mayor's Quest2) or to
        /// Quest3 (Hero2, at the mayor's Quest4). In episode 3 Hero2 can move it to Quest31.
        /// </summary>
        private void _taskDoIndex28(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            // Bubble settings apply to all replies. Some C_NOT_SELF_NUMBER lines also pass
            // cathyPosition and true as extra AddDialogMsg arguments.
            dialogData.BubblePerces = new Vector3(9.5f, 3f, -119.1f);
            dialogData.BubbleLookToRight = false;
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            int taskLevel = RenlatiaLife.UserState.EpisodeNum;
            if (taskLevel == 1)
            {
                TaskModel taskModel23 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task23Mayor);
                // Up to the mayor's Quest2 only Hero1 can advance this task.
                if (taskModel23.QuestNum <= TasksDTO.World1Task23MayorQuest2)
                {
                    if (heroType == UserStateData.HeroTypes.Hero1)
                    {
                        Vector3 cathyPosition = new Vector3(12.5f, 3f, -119.55f);
                        // The greeting plays while the mayor is still at 0 or below.
                        if (taskModel23.QuestNum <= 0)
                        {
                            dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Well, that’s all! Why fall in love here?! Okay, I’ll go and talk to the mayor.", "О, ну вот ты где. Влюбляетесь тут. Ладно, пойду пока поговорю с мэром."));
                            dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Hello, Rich! Ask the mayor what to do with the farm.", "Привет Рич! Да, уточни у мэра, что делать с фермой."), cathyPosition, true);
                        }
                        // The documents hint needs this task at 0 or below and the mayor at
                        // exactly Quest2.
                        if (taskModel.QuestNum <= 0)
                        {
                            // Setting Quest2 is what makes TaskCompletedDoResort activate
                            // Changer1. It also starts E1_BringDocs and completes E1_FindJack.
                            if (taskModel23.QuestNum == TasksDTO.World1Task23MayorQuest2)
                            {
                                dialogData.IsSuccess = true;
                                taskModel.QuestNum = TasksDTO.World1Task28AdditionalInfoTalkQuest2;
                                dialogData.BigQuestChange2.SetAsNew(TaskBigs.E1_BringDocs);
                                dialogData.BigQuestChange1.SetAsCompleted(TaskBigs.E1_FindJack);
                                dialogData.TasksForEnable.Add(taskModel.ChangeHightLight(false));

                                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("The mayor needs documents that proof that the farm is my property. Where can I get them?", "Так, Иван! Мэр требует документы, что ферма это моя собственность. Где их взять?"));
                                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("There is a copy on the farm. I can do it. I can get there through a secret passage. I have key!", "Есть копия на ферме. Я могу это сделать. Туда можно попасть через потайной ход, у меня есть ключ."), cathyPosition, true);
                            }
                        }
                        else if (taskModel.QuestNum == TasksDTO.World1Task28AdditionalInfoTalkQuest2)
                        {
                            // At Quest2 Hero1 hears the documents hint again, without success.
                            dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("The mayor needs documents that proof that the farm is my property. Where can I get them?", "Так, Иван! Мэр требует документы, что ферма это моя собственность. Где их взять?"));
                            dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("There is a copy on the farm. I can do it. I can get there through a secret passage. I have key!", "Есть копия на ферме. Я могу это сделать. Туда можно попасть через потайной ход, у меня есть ключ."), cathyPosition, true);
                        }
                    }
                    else if (taskModel.QuestNum == TasksDTO.World1Task28AdditionalInfoTalkQuest2)
                    {
                        // Hero2 at this task's Quest2 only says he is busy fetching documents.
                        dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Mmmm.. Kathy! But I have no time, I have to bring the documents from the farm.", "Мммм.. Катя! Но мне некогда, надо принести документы с фермы."));
                    }
                }
                else if (taskModel23.QuestNum == TasksDTO.World1Task23MayorQuest3)
                {
                    // The mayor's Quest3 stage gives text only, for either hero.
                    if (heroType == UserStateData.HeroTypes.Hero1)
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Not what I talk to this lady.", "Не о чем мне говорить с этой дамой."));
                    }
                    else
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Mmmm.. Kathy! But I have no time.", "Мммм.. Катя! Но мне некогда."));
                    }
                }
                else if (taskModel23.QuestNum == TasksDTO.World1Task23MayorQuest4)
                {
                    // At the mayor's Quest4, Hero1 is rebuffed.
                    if (heroType == UserStateData.HeroTypes.Hero1)
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Hey, baby, what’s going on? Your dad does not want to give access to my farm!", "Эй, чувиха! Что за дела? Твой папаша не хочет давать доступ на мою ферму!"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc6, RenlatiaLife.GetString("What a rude! I won’t talk to you!", "Ну и грубиян. Иди прогуляйся. Не буду я с тобой общаться!"));
                    }
                    else
                    {
                        // Hero2 sets Quest3 directly here. _taskDoIndex23 requires this value at
                        // its Quest4 stage before Hero1 can get the farm key.
                        dialogData.IsSuccess = true;
                        taskModel.QuestNum = TasksDTO.World1Task28AdditionalInfoTalkQuest3;
                        dialogData.TasksForEnable.Add(taskModel.ChangeHightLight(false));

                        dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Hi, Kathy! What should we do? Your father does not give access to our farm.", "Привет Катя! Что нам делать? Твой отец не дает доступ на нашу ферму."));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc6, RenlatiaLife.GetString("Oh, I see. The Fogners ask my father to play for time so that most likely you’ll have to give him a bribe.", "О, ну понятно. Захватившие власть Фогнеры, требуют от него, чтобы он тянул время и в итоге вам придется дать ему взятку."));
                        dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Bad news. Maybe, Rich will be able to agree with him?", "Понятно. Может у Рича получится с ним договориться."));
                    }
                }
                else
                {
                    // Any other mayor stage, such as Quest5, gives stock lines.
                    if (heroType == UserStateData.HeroTypes.Hero1)
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Oh, come on!", "Ой, да ну ее!"));
                    }
                    else
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Mmmm.. Kathy! But I have no time.", "Мммм.. Катя! Но мне некогда."));
                    }
                }
                // Episode 1 always returns here.
                return;
            }
            else if (taskLevel == 2)
            {
                // Episode 2 gives text only and always returns.
                if (heroType == UserStateData.HeroTypes.Hero1)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Oh, come on!", "Ой, да ну ее!"));
                }
                else
                {
                    dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Mmmm.. Kathy! But I have no time.", "Мммм.. Катя! Но мне некогда."));
                }
                return;
            }
            else if(taskLevel == 3)
            {
                // In episode 3 Hero1 is brushed off.
                if (heroType == UserStateData.HeroTypes.Hero1)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Oh, come on!", "Ой, да ну ее!"));
                    return;
                }

                var taskModel23 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task23Mayor );
                // Hero2 succeeds while this task is below Quest31 and the mayor is at Quest21,
                // left by the episode-2 handover. The talk completes E3_TalkToKathy, starts
                // E3_Revolt and queues Quest31.
                if(taskModel.QuestNum < TasksDTO.World1Task28AdditionalInfoTalkQuest31)
                {
                    if(taskModel23.QuestNum == TasksDTO.World1Task23MayorQuest21)
                    {
                        dialogData.IsSuccess = true;

                        // Quest31 is what the officer checks before starting the 'B' project and
                        // raising task 18.
                        dialogData.TasksForEnable.Add(taskModel.ChangeQuest(TasksDTO.World1Task28AdditionalInfoTalkQuest31));
                        dialogData.BigQuestChange1.SetAsCompleted(TaskBigs.E3_TalkToKathy);
                        dialogData.BigQuestChange2.SetAsNew(TaskBigs.E3_Revolt);

                        dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Maybe there is a way to resolve the issue with the government?", "Может, есть способ урегулировать вопрос с правительством?"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc6, RenlatiaLife.GetString("There is one. We planned a riot in the Battalion. But it seems the officer can’t dare to act. Talk to him, tell him you want to speak on my behalf about the 'B' project.", "Есть один. Мы планировали бунт в Батальоне. Но что-то офицер дальше слов не идет. Поговорите с ним, скажите, что вы от меня по поводу проекта 'Б'."));
                        return;
                    }
                }
                else if(taskModel.QuestNum == TasksDTO.World1Task28AdditionalInfoTalkQuest31)
                {
                    // At Quest31 Hero2 is sent to the officer.
                    dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("How can we organize a riot?", "И как нам организовать бунт?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc6, RenlatiaLife.GetString("You should talk to the officer of the Battalion.", "Тебе стоит поговорить с офицером в Батальоне."));
                    return;
                }
            }

            // Reached from episode 3 states without a match and from every later episode.
            if (heroType == UserStateData.HeroTypes.Hero1)
            {
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Not what I talk to this lady.", "Не о чем мне говорить с этой дамой."));
            }
            else
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Mmmm.. Kathy! But I have no time.", "Мммм.. Катя! Но мне некогда."));
            }
        }

        /// <summary>
        /// Bank counter with World1Perc7.
        /// </summary>
        private void _taskDoIndex29(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            dialogData.BubblePerces = new Vector3(25.3f, 3f, -173.09f);
            dialogData.BubbleLookToRight = true;
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            // Hero2 only exchanges a greeting and returns, so all progress here is Hero1's.
            if (heroType == UserStateData.HeroTypes.Hero2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Good morning!", "Доброе утро!"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc7, RenlatiaLife.GetString("Aha..", "Ага.."));
                return;
            }

            int taskLevel = RenlatiaLife.UserState.EpisodeNum;
            if (taskLevel == 1)
            {
                TaskModel taskModel20 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task20DocsAccessChecker);
                // In episode 1 the bank pays nothing until task 20 has reached Quest9, meaning the
                // farm was opened with the key.
                if (taskModel20.QuestNum < TasksDTO.World1Task20DocsAccessCheckerQuest9)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I would like to collect the proceeds of my farm.", "Я хотел бы забрать выручку моей фермы."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc7, RenlatiaLife.GetString("As long as you don’t have access to the farm, I can give you nothing.", "Пока у вас нет доступа на ферму, ничего выдать не могу."));
                }
                else
                {
                    // Closes episode 1: DoDark is set, E1_RequestBank completes and E2_SaveJack
                    // starts.
                    dialogData.IsSuccess = true;
                    dialogData.DoDark = true;
                    dialogData.TasksForEnable.Add(taskModel.ChangeHightLight(false));
                    dialogData.BigQuestChange1.SetAsCompleted(TaskBigs.E1_RequestBank);
                    dialogData.BigQuestChange2.SetAsNew(TaskBigs.E2_SaveJack);

                    // Hero1 takes control and Hero2 moves to _startPosDotPlacer3.
                    dialogData.CurrentHero.Change(UserStateData.HeroTypes.Hero1);
                    dialogData.Hero2Changes.HasChangePosition = true;
                    dialogData.Hero2Changes.Position = _startPosDotPlacer3.Position;
                    dialogData.Hero2Changes.CanMoveUp = _startPosDotPlacer3.CanMoveUp;
                    dialogData.Hero2Changes.CanMoveRight = _startPosDotPlacer3.CanMoveRight;
                    dialogData.Hero2Changes.CanMoveDown = _startPosDotPlacer3.CanMoveDown;
                    dialogData.Hero2Changes.CanMoveLeft = _startPosDotPlacer3.CanMoveLeft;

                    // ChangeEpisodeNum and StoryNum both become 2.
                    dialogData.ChangeEpisodeNum = 2;
                    dialogData.StoryNum = 2;

                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I have access to the farm and the correspondent documents. Give me my money!", "У меня есть доступ на ферму и есть документы. Гоните мне моё бабло!"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc7, RenlatiaLife.GetString("At the moment, all payments are prohibited by Harbos.", "В данный момент правитель Харбос запретил всякие выплаты."));
                }
            }
            else if (taskLevel == 2)
            {
                // Episode 2 only points to freeing the employees first.
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("So how can I get my money?", "Ну и как мне получить мои деньги?"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc7, RenlatiaLife.GetString("To begin with, all your employees should be at large.", "Для начала, все ваши сотрудники должны быть на свободе."));
            }
            else if (taskLevel == 7)
            {
                // 999 marks the payout as done. The first episode-7 talk queues it; later talks
                // see 999 and only exchange a short line.
                if (taskModel.QuestNum >= 999)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Cool", "Круто"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc7, RenlatiaLife.GetString("Aha", "Еще как"));
                }
                else
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("So where’s my profit from the farm?", "Итак.. где мои деньги за ферму?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc7, RenlatiaLife.GetString("Done!", "Все готово.."));                    

                    // The payout sets DoDark, sets episode and story to 8 and completes GetProfit.
                    // Episode 8 has no title in GetWorldTitles and no setup in InitPercesDefault.
                    dialogData.IsSuccess = true;
                    dialogData.DoDark = true;
                    dialogData.ChangeEpisodeNum = 8;
                    dialogData.StoryNum = 8;
                    dialogData.BigQuestChange1.SetAsCompleted(TaskBigs.GetProfit);
                    dialogData.TasksForEnable.Add(taskModel.ChangeQuest(999));
                }
            }
            else
            {
                // Episodes 3 to 6, and 8 and above, give Hero1 stock lines.
                if (heroType == UserStateData.HeroTypes.Hero1)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("You will pay me!", "Вы еще расплатитесь со мной!"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc7, RenlatiaLife.GetString("Aha..", "Ага.."));
                }
                else
                {
                    dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Good morning!", "Доброе утро!"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc7, RenlatiaLife.GetString("Aha..", "Ага.."));
                }
            }
        }

        /// <summary>
        /// World1Perc11 in episode 2, where the Battalion pass is first traced.
        /// </summary>
        private void _taskDoIndex39(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            int taskLevel = RenlatiaLife.UserState.EpisodeNum;
            if (taskLevel == 2)
            {
                // Hero2 only gets stock lines and returns.
                if (heroType == UserStateData.HeroTypes.Hero2)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Many thanks!", "Низкий поклон Вам!"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc11, RenlatiaLife.GetString("I'll tell you a story..", "Я расскажу тебе историю.. Как я.."));
                    dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Sorry, I do not have time..", "Простите, мне некогда.."));
                    return;
                }

                TaskModel taskModel30 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task30GuardPosition);
                // Checks run from the latest state to the earliest: task 30 at Quest9 (pass
                // already used), then task 17 at 9 (pass bought), then task 30 at Quest2.
                if (taskModel30.QuestNum == TasksDTO.World1Task30GuardPositionQuest9)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Wow, your pass work!", "Надо же, твой пропуск сработал."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc11, RenlatiaLife.GetString("Oh, I'll tell you a story.. How I..", "О, я расскажу тебе историю.. Как я.."));
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I don’t have time!", "Мне некогда.."));
                    return;
                }

                TaskModel taskModel17 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task17BadJackMarketFinder);
                if (taskModel17.QuestNum == 9)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I found your pass. I’ll use it if you don’t mind.", "Я нашел твой пропуск. И, я им воспользуюсь."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc11, RenlatiaLife.GetString("I’ve just recalled one story..", "Хорошо.. Я тут вспомнил одну историю.."));
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I don’t have time!", "Мне некогда."));
                    return;
                }

                // With the guard asked for a pass (task 30 at Quest2), the talk succeeds and
                // queues quest 4 for task 17. That lets _taskDoIndex17 sell the pass through its
                // quest-4 branch.
                if (taskModel30.QuestNum == TasksDTO.World1Task30GuardPositionQuest2)
                {
                    dialogData.IsSuccess = true;

                    dialogData.TasksForEnable.Add(taskModel17.ChangeQuest(4));

                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Greetings! Do you have a pass to the Battalion?", "Приветствую! Скажите, у вас есть пропуск в Батальон?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc11, RenlatiaLife.GetString("Oooh.. once I served there. There was a case. Do you want me to tell a story..", "Оооо.. когда-то я там служил. Было дело. Хочешь расскажу одну историю как я.."));
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I have no time! What about the pass? Can you give it to me for a while?", "У меня нет времени. Что насчет пропуска? Вы могли бы мне его одолжить?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc11, RenlatiaLife.GetString("Oh, someone stole it. It seems that 'someone' was the guy in a hooligan cap. It happened to the west of the farm.", "Оххх.. Он у меня был.. Но у меня его стянули. Парень украл, такой, хулиган в шапке. Это случилось к западу от фермы."));
                    return;
                }
            }

            // Other episodes, or episode-2 states without a match, give stock lines.
            if (heroType == UserStateData.HeroTypes.Hero1)
            {
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Oh, the same old freaky man ;)", "Старый, а все туда же? ;)"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc11, RenlatiaLife.GetString("I'll tell you a story..", "О, я расскажу тебе историю.. Как я.."));
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I am busy.", "Мне некогда.."));
            }
            else if (heroType == UserStateData.HeroTypes.Hero2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Many thanks!", "Низкий поклон Вам!"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc11, RenlatiaLife.GetString("I'll tell you a story..", "Я расскажу тебе историю.. Как я.."));
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Sorry, I do not have time..", "Простите, мне некогда.."));
            }
        }

        /// <summary>
        /// Same pattern as _taskDoIndex21 with item index 14 held in bribe. Success consumes that
        /// item, sets Quest9 so Door10 opens, and closes the task. Without the item nothing happens
        /// and no message is added.
        /// </summary>
        private void _taskDoIndex48(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;
            
            int bribe = 14;
            dialogData.IsSuccess = dialogData.IsSuccess = RenlatiaLife.UserState.HasHeroInventory(worldNum, heroType, bribe);
            if (dialogData.IsSuccess)
            {
                taskModel.QuestNum = TasksDTO.World1Task48MarketGetHelmetTaskQuest9;

                dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(false, heroType, worldNum, bribe));

                dialogData.TasksForEnable.Add(taskModel.ChangeEnableAndHightLight(false, false));
            }
        }

        /// <summary>
        /// World1Perc11 again, under task 49, which the mayor opens at the episode-3 handover.
        /// </summary>
        private void _taskDoIndex49(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            dialogData.BubblePerces = new Vector3(21.74f, 3f, -153.25f);
            dialogData.BubbleLookToRight = false;

            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;
            int taskLevel = RenlatiaLife.UserState.EpisodeNum;
            if (taskLevel == 4)
            {
                // In episode 4 Hero2 only gets stock lines and returns.
                if (heroType == UserStateData.HeroTypes.Hero2)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Many thanks!", "Низкий поклон Вам!"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc11, RenlatiaLife.GetString("I'll tell you a story..", "Я расскажу тебе историю.. Как я.."));                
                    dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Sorry, I do not have time..", "Простите, мне некогда.."));
                    return;
                }

                // At quest 2 Hero1 is reminded to get into the market.
                if (taskModel.QuestNum == 2)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("So that’s the same guy. Where could he have escaped?", "Значит, парень опять что-то стащил? А куда он мог убежать?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc11, RenlatiaLife.GetString("We managed to see him in the market along with the bandit. The market is in the southeast.", "Он часто ошивается на рынке. Вместе с бандитом. Рынок на юго-востоке."));
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Well, I have to get to the market.", "Понятно, значит мне надо попасть на рынок."));
                    return;
                }
                else if (taskModel.QuestNum < 2)
                {
                    TaskModel taskModel23 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task23Mayor);
                    // Below quest 2, the mayor at 32 (helmet reported lost) makes the talk succeed
                    // and queues quest 2. The mayor then checks that value to give the market key.
                    if (taskModel23.QuestNum == 32)
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Hey, old man, did you happen to see a helmet here?", "Старик, ты случайно не видел тут шлем?"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc11, RenlatiaLife.GetString("I saw how you ran recently, as well as the guy is a bully. It seems that he stole something again.", "Я видел как ты пробегал недавно, и парень тот, хулиган. Кажется, он опять что-то стащил."));
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("A bully? The one that stole you pass to the battalion? In what direction did he run?", "Хулиган? Тот, что у тебя стащил пропуск в батальон? Куда он убежал?"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc11, RenlatiaLife.GetString("In the direction of the market. He often passes the time in the market along with the bandit. The market is in the southeast.", "В сторону рынка. Он часто ошивается на рынке. Вместе с бандитом. Рынок на юго-востоке."));

                        dialogData.IsSuccess = true;
                        dialogData.TasksForEnable.Add(taskModel.ChangeQuest(2));
                        return;
                    }
                }
            }

            // Other episodes and unmatched states give stock lines.
            if (heroType == UserStateData.HeroTypes.Hero1)
            {
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("For a walk out? Do not get lost?", "На прогулку вышел? Не заблудишься?"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc11, RenlatiaLife.GetString("I'll tell you a story..", "О, я расскажу тебе историю.. Как я.."));
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I am busy.", "Мне некогда.."));
            }
            else if (heroType == UserStateData.HeroTypes.Hero2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Many thanks!", "Низкий поклон Вам!"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc11, RenlatiaLife.GetString("I'll tell you a story..", "Я расскажу тебе историю.. Как я.."));
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Sorry, I do not have time..", "Простите, мне некогда.."));
            }
        }

        /// <summary>
        /// Same pattern as _taskDoIndex21 with item index 5 held in bribe. Success consumes that
        /// item, sets Quest2 so Door5 opens, and closes the task. Without the item nothing happens.
        /// </summary>
        private void _taskDoIndex22(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            int bribe = 5;
            dialogData.IsSuccess = dialogData.IsSuccess = RenlatiaLife.UserState.HasHeroInventory(worldNum, heroType, bribe);
            if (dialogData.IsSuccess)
            {
                dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(false, heroType, worldNum, bribe));
                taskModel.QuestNum = TasksDTO.World1Task22CathyConversationQuest2;

                dialogData.TasksForEnable.Add(taskModel.ChangeEnableAndHightLight(false, false));
            }
        }

        /// <summary>
        /// Episode-3 exchange with World1Perc4 for the second passage.
        /// </summary>
        private void _taskDoIndex18(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            dialogData.BubblePerces = new Vector3(20.57f, 3f, -91.17f);
            dialogData.BubbleLookToRight = true;
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;
            
            // The officer raises this task to Quest2 during the 'B' project talk. Hero1 then moves
            // it to Quest3 and unlocks the milk, and Hero2 delivers the milk for Quest9.
            int taskLevel = RenlatiaLife.UserState.EpisodeNum;
            if (taskLevel == 3)
            {
                if (heroType == UserStateData.HeroTypes.Hero2)
                {
                    // The milk check names Hero2 explicitly, which is the same hero as heroType
                    // inside this branch.
                    if(RenlatiaLife.UserState.HasHeroInventory(worldNum, UserStateData.HeroTypes.Hero2, ItemsDTO.World1Item10Milk))
                    {
                        dialogData.IsSuccess = true;

                        dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(false, heroType, worldNum, ItemsDTO.World1Item10Milk));

                        // Quest9 is assigned directly. TaskCompletedDoResort then opens Door2 and
                        // moves Perc2Logic, and AfterTaskDialog switches to the magic pose.
                        taskModel.QuestNum = TasksDTO.World1Task18MillerRecommendQuest9;
                        dialogData.TasksForEnable.Add(taskModel.ChangeEnable(false));

                        dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Here is it. I’ve brought the milk.", "Вот. Я принес молоко."));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc4, RenlatiaLife.GetString("Great! You’ll be impressed now!", "Здорово.. Сейчас ты будешь впечатлен.."));
                    }
                    else
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("I do not know what to talk about with him.", "Не знаю я, о чем говорить с ним."));
                    }
                    return;
                }
                else
                {
                    // Below Quest2 there is only a short exchange, and at Quest3 the milk request
                    // is repeated without success.
                    if (taskModel.QuestNum < TasksDTO.World1Task18MillerRecommendQuest2)
                    {                        
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Сonjure..", "Все колдуем?"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc4, RenlatiaLife.GetString("..", ".."));
                        return;
                    }
                    else if (taskModel.QuestNum == TasksDTO.World1Task18MillerRecommendQuest3)
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Oh, you’ve used magic again! I need to get to the industrial zone. To fish again?", "Так. Ты опять тут наколдовал. Мне нужно в промзону. Опять рыбу ловить?"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc4, RenlatiaLife.GetString("It’s not that easy. The fish won’t help. I need milk..", "Не все так просто. Рыба не поможет. Нужно молоко.."));
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("No problem! And what about the toilet paper? Maybe, you’ll need it after?!", "Хорошо.. А потом, я так понимаю, тебе понадобится туалетная бумага.."));
                        return;
                    }
                    else if(taskModel.QuestNum == TasksDTO.World1Task18MillerRecommendQuest2)
                    {
                        // At Quest2 Hero1 sets Quest3 directly.
                        dialogData.IsSuccess = true;

                        taskModel.QuestNum = TasksDTO.World1Task18MillerRecommendQuest3;

                        // Task 40 is queued to 2 so that Hero2 can milk in _taskDoIndex40.
                        TaskModel taskModel40 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task40SheepMilguful);
                        dialogData.TasksForEnable.Add(taskModel40.ChangeQuest(2));

                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Oh, you’ve used magic again! I need to get to the industrial zone. To fish again?", "Так. Ты опять тут наколдовал. Мне нужно в промзону. Опять рыбу ловить?"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc4, RenlatiaLife.GetString("It’s not that easy. The fish won’t help. I need milk..", "Не все так просто. Рыба не поможет. Нужно молоко.."));
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("No problem! And what about the toilet paper? Maybe, you’ll need it after?!", "Хорошо.. А потом, я так понимаю, тебе понадобится туалетная бумага.."));
                        return;
                    }
                }
            }

            // Other episodes, and Hero1 states above Quest3, reach these stock lines.
            if (heroType == UserStateData.HeroTypes.Hero1)
            {
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Сonjure..", "Все колдуем?"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc4, RenlatiaLife.GetString("..", ".."));
            }
            else
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Wow, a magician?", "Ого, волшебник?"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc4, RenlatiaLife.GetString("..", ".."));
            }
        }

        /// <summary>
        /// Returns ChangeNone for task 7 whether or not that task is active.
        /// </summary>
        private TaskDialogTaskForEnable _taskChangingTask18()
        {
            TaskModel taskModel7 = RenlatiaLife.Tasks.GetTaskModel(TasksDTO.World1, TasksDTO.World1Task7TheFish);
            if (taskModel7.IsActive == false)
                return taskModel7.ChangeNone();

            return taskModel7.ChangeNone();
        }

        /// <summary>
        /// Worker World1Perc13, where only Hero2 can make progress.
        /// </summary>
        private void _taskDoIndex41(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            int taskLevel = RenlatiaLife.UserState.EpisodeNum;
            // Hero1 is always refused and returns before any episode check.
            if (heroType == UserStateData.HeroTypes.Hero1)
            {
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I would like to talk with you..", "Хотел бы с вами поговорить.."));
                dialogData.AddDialogMsg(PercsDTO.World1Perc13, RenlatiaLife.GetString("I don’t talk to newcomers..", "Я не общаюсь с новенькими.."));
                return;
            }

            if (taskLevel == 3)
            {
                // In episode 3, quest 2 means support was already given, so only thanks are
                // exchanged.
                if (taskModel.QuestNum == 2)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Thank you for the support! I’ll ask you for help if I have problems.", "Спасибо за поддержку. Если что, обращусь."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc13, RenlatiaLife.GetString("No problem.", "Без проблем."));
                    return;
                }
                // The first Hero2 talk below 2 queues quest 2, one of the two conditions the
                // officer needs before the revolt.
                if (taskModel.QuestNum < 2)
                {
                    dialogData.IsSuccess = true;
                    dialogData.TasksForEnable.Add(taskModel.ChangeQuest(2));

                    dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Hi, we have a plan. Along with the Battalion, we want to depose Harbos to reestablish the production development.", "Привет, у нас есть план. Мы с Батальоном хотим свергнуть Харбоса, чтобы нормально развивать производство."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc13, RenlatiaLife.GetString("I’m glad you finally decided!", "Ну наконец-то, хоть кто-то решился."));
                    dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("But we need the support of workers. Will you support us?", "Но нам нужна поддержка рабочих. Вы нас поддержите, если что?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc13, RenlatiaLife.GetString("Sure!", "Конечно!"));
                    return;
                }
            }
            else if (taskLevel == 4)
            {
                // In episode 4, quest 12 means the wool step is under way, so the hint repeats.
                if (taskModel.QuestNum == 12)
                {
                    dialogData.AddDialogMsg(PercsDTO.World1Perc13, RenlatiaLife.GetString("Take the wool to the miller while the woodcutter fixes the boxes.", "Отнеси шерсть мельнику, пока дровосек починит ящики."));
                    return;
                }
                if (taskModel.QuestNum == 11)
                {
                    TaskModel taskModel42 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task42Woodcutter);
                    // At quest 11 the talk succeeds only once the woodcutter (task 42) is also at
                    // 11. Success gives World1Item5PenForSheepKey and queues quest 12.
                    if (taskModel42.QuestNum == 11)
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Well, that's it. The woodcutter will fix your boxes.", "Ну все. Дровосек починит твои ящики."));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc13, RenlatiaLife.GetString("Excellent! Take the key from the pen and the wool.", "Отлично. Возьми ключ от загона, возьми шерсть."));
                        dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("For what?", "Зачем мне это?"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc13, RenlatiaLife.GetString("Take the wool to the miller while the woodcutter fixes the boxes.", "Отнеси шерсть мельнику, пока дровосек починит ящики."));

                        dialogData.IsSuccess = true;
                        dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(true, heroType, worldNum, ItemsDTO.World1Item5PenForSheepKey));
                        dialogData.TasksForEnable.Add(taskModel.ChangeQuest(12));

                        // Task 54 gets ChangeQuest(2) and then ChangeQuest(12). Either value
                        // passes the quest >= 2 check in _taskDoIndex54, so the sheep yield wool.
                        TaskModel taskModel54 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task54SheepWoolTask);
                        dialogData.TasksForEnable.Add(taskModel54.ChangeQuest(2));
                        dialogData.TasksForEnable.Add(taskModel54.ChangeQuest(12));
                        return;
                    }

                    dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("So do we need the woodcutter to fix the boxes?", "Так, что надо? Чтобы дровосек починил ящики?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc13, RenlatiaLife.GetString("Yes, but he complained about the tools. We should deal with it.", "Да. Но он жаловался на инструменты. Надо разобраться."));
                    return;
                }

                TaskModel taskModel53 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task53MillerFindTask);
                // Reached with this task at neither 11 nor 12. The miller at Quest2 starts the
                // worker's part of the chain and queues quest 11.
                if (taskModel53.QuestNum == TasksDTO.World1Task53MillerFindTaskQuest2)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("What happened to the wool suppliers to the miller?", "И что случилось с поставками шерсти мельнику?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc13, RenlatiaLife.GetString("My boxes are all broken. Previously, they were repaired by a woodcutter.", "Мои ящики все сломаны. Их раньше чинил дровосек."));
                    dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("So do we need the woodcutter to fix the boxes?", "Так, что надо? Чтобы дровосек починил ящики?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc13, RenlatiaLife.GetString("Yes, but he complained about the tools. We should deal with it.", "Да. Но он жаловался на инструменты. Надо разобраться."));

                    dialogData.IsSuccess = true;
                    dialogData.TasksForEnable.Add(taskModel.ChangeQuest(11));
                    return;
                }
            }

            // Other episodes and unmatched states give stock lines.
            if (heroType == UserStateData.HeroTypes.Hero1)
            {
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I would like to talk with you..", "Хотел бы с вами поговорить.."));
                dialogData.AddDialogMsg(PercsDTO.World1Perc13, RenlatiaLife.GetString("I do not communicate with new ones..", "Я не общаюсь с новенькими.."));
            }
            else if (heroType == UserStateData.HeroTypes.Hero2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Hi! How are you?", "Привет. Как дела?"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc13, RenlatiaLife.GetString("Hi. I’m okay.", "Привет! Все как обычно."));
            }
        }

        /// <summary>
        /// Woodcutter World1Perc14 in episodes 3 and 4.
        /// </summary>
        private void _taskDoIndex42(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            dialogData.BubblePerces = new Vector3(54.371f, 3f, -60.661f);
            dialogData.BubbleLookToRight = true;
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            int taskLevel = RenlatiaLife.UserState.EpisodeNum;
            int heroIndex = HeroIndex(heroType);
            if (taskLevel == 3)
            {
                // In episode 3, Hero2 below quest 2 only hears the complaint about broken tools.
                if (heroType == UserStateData.HeroTypes.Hero2 && taskModel.QuestNum < 2)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Hi..", "Привет.."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc14, RenlatiaLife.GetString("I am busy. I have enough problems. All tools are broken..", "Мне некогда. У меня итак проблем хватает. Все инструменты испорчены.."));
                    return;
                }

                // At quest 2 either hero gets the wait line.
                if (taskModel.QuestNum == 2)
                {
                    dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("Wait for further instructions.", "Жди дальнейших указаний."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc14, RenlatiaLife.GetString("OK", "OK"));
                    return;
                }

                // Hero1 below 2 succeeds, queues quest 2 and sets Bribe 9000. Quest 2 is the
                // second of the two values the officer needs.
                if (taskModel.QuestNum < 2)
                {
                    dialogData.IsSuccess = true;

                    dialogData.TasksForEnable.Add(taskModel.ChangeQuest(2));

                    dialogData.Bribe = 9000;

                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Hi..", "Привет.."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc14, RenlatiaLife.GetString("I am busy. I have all tools broken. I can’t work..", "Мне некогда, у меня итак весь инструмент испорчен. Не могу работать.."));
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I can help you. I’ll provide you with the tool in exchange for your support in overthrowing Harbos.", "Так я могу помочь. Я обеспечу тебя средствами, а ты нас поддержишь? У нас план по свержению Харбоса."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc14, RenlatiaLife.GetString("Okay, you’ll get my support. To buy the tools, I need..", "Хорошо, получите мою поддержку. А на инструменты мне нужно.."));
                    return;
                }
            }
            else if (taskLevel == 4)
            {
                // In episode 4 only Hero1 can move this task.
                if (heroType == UserStateData.HeroTypes.Hero2)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Hi..", "Привет.."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc14, RenlatiaLife.GetString("I am busy. I have enough problems. All tools are broken..", "Мне некогда. У меня итак проблем хватает. Все инструменты испорчены.."));
                    return;
                }

                // At quest 11 this task only repeats the promise.
                if (taskModel.QuestNum == 11)
                {
                    dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("Why haven’t you fixed the boxes? I’ve paid for the tools!", "Я же оплатил тебе новый инструмент, почему не починил ящики?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc14, RenlatiaLife.GetString("I’ll fix everything!", "Хорошо, починю все."));
                    return;
                }

                var taskModel41 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task41Gamin);
                // With task 41 at 11 the talk succeeds and queues quest 11. _taskDoIndex41 then
                // requires that value to give the pen key.
                if (taskModel41.QuestNum == 11)
                {
                    dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("Why haven’t you fixed the boxes? I’ve paid for the tools!", "Я же оплатил тебе новый инструмент, почему не починил ящики?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc14, RenlatiaLife.GetString("I’ll fix everything!", "Хорошо, починю все."));
                    dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("Business..", "Делов то.."));

                    dialogData.IsSuccess = true;
                    dialogData.TasksForEnable.Add(taskModel.ChangeQuest(11));
                    return;
                }
            }

            // Other episodes and unmatched Hero1 states give stock lines.
            if (heroType == UserStateData.HeroTypes.Hero1)
            {
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Don’t hurt yourself with the sharp ax!", "Топорик то острый? Не поранься."));
                dialogData.AddDialogMsg(PercsDTO.World1Perc14, RenlatiaLife.GetString("Ha-ha! Very funny!", "Очень смешно."));
                return;
            }

            if (heroType == UserStateData.HeroTypes.Hero2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Greetings! Ask for help if you need.", "Приветствую! Если будет нужна помощь, обращайся!"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc14, RenlatiaLife.GetString("Okay, thank you!", "Хорошо!"));
                return;
            }
        }

        /// <summary>
        /// Wool source, mirroring _taskDoIndex40: Hero1 refuses and returns.
        /// </summary>
        private void _taskDoIndex54(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            if (heroType == UserStateData.HeroTypes.Hero1)
            {
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("No no no. I will not touch the sheep.", "Нет нет нет. К овцам я не притронусь."));
                return;
            }

            // Below quest 2 Hero2 only admires the sheep.
            if (taskModel.QuestNum < 2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Good lambs.", "Хорошие овечки."));
            }
            else
            {
                // Success gives World1Item16SheepWool and drops the quest to 1, so another fill
                // needs _taskDoIndex41 to raise it again.
                dialogData.IsSuccess = true;
                
                dialogData.TasksForEnable.Add(taskModel.ChangeQuest(1));
                dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(true, heroType, worldNum, ItemsDTO.World1Item16SheepWool));
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("So, take a little wool from them.", "Так, возьмем немного шерсти с них."));
            }
        }

        /// <summary>
        /// Battalion guard World1Perc8, where only Hero1 in episode 2 changes anything.
        /// </summary>
        private void _taskDoIndex30(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            dialogData.BubblePerces = new Vector3(22.34f, 3f, -203.29f);
            dialogData.BubbleLookToRight = true;
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            // Hero2 only gets small talk and returns.
            if (heroType == UserStateData.HeroTypes.Hero2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("As a service?", "Как служба?"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc8, RenlatiaLife.GetString("As honey!", "Как мёд!"));
                return;
            }

            int taskLevel = RenlatiaLife.UserState.EpisodeNum;
            if (taskLevel == 1)
            {
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("How is? The legs do not hurt?", "Как стоится? Ножки не болят?"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc8, RenlatiaLife.GetString("Aha..", "Ага.."));
            }
            else if (taskLevel == 2)
            {
                // _taskDoIndex17 turns this task into an Action task when it sells the pass.
                if (taskModel.TaskType == TaskTypes.Action)
                {
                    // The Action branch needs World1Item7BattalionPass. An Action talk without it
                    // adds no message.
                    if (RenlatiaLife.UserState.HasHeroInventory(worldNum, heroType, ItemsDTO.World1Item7BattalionPass))
                    {
                        // Quest9 opens Door6 in TaskCompletedDoResort. E2_GetAccessToBat
                        // completes, the task closes and the pass is consumed.
                        taskModel.QuestNum = TasksDTO.World1Task30GuardPositionQuest9;
                        dialogData.IsSuccess = true;
                        dialogData.BigQuestChange1.SetAsCompleted(TaskBigs.E2_GetAccessToBat);

                        dialogData.TasksForEnable.Add(taskModel.ChangeEnableAndHightLight(false, false));

                        dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(false, heroType, worldNum, ItemsDTO.World1Item7BattalionPass));
                    }
                }
                else
                {
                    // As a Dialog task at Quest2 the refusal is repeated without success.
                    if (taskModel.QuestNum == TasksDTO.World1Task30GuardPositionQuest2)
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I need to get inside. My friend put no for that.", "Мне нужно попасть внутрь. Моего товарища посадили ни за что."));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc8, RenlatiaLife.GetString("Not allowed. You need a pass.", "Не положено. Нужен пропуск."));
                    }
                    else
                    {
                        // The first Dialog talk sets Quest2 directly and starts E2_GetAccessToBat.
                        // Quest2 is the state that the mayor, World1Perc11 and World1Perc12 react
                        // to.
                        taskModel.QuestNum = TasksDTO.World1Task30GuardPositionQuest2;
                        dialogData.IsSuccess = true;
                        dialogData.BigQuestChange1.SetAsNew(TaskBigs.E2_GetAccessToBat);

                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I need to get inside. My friend put no for that.", "Мне нужно попасть внутрь. Моего товарища посадили ни за что."));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc8, RenlatiaLife.GetString("Not allowed. You need a pass.", "Не положено. Нужен пропуск."));
                    }
                }
            }
            else
            {
                // Episodes 3 and later give stock lines.
                if (heroType == UserStateData.HeroTypes.Hero1)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("How is? The legs do not hurt?", "Как стоится? Ножки не болят?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc8, RenlatiaLife.GetString("Aha..", "Ага.."));
                }
                else if (heroType == UserStateData.HeroTypes.Hero2)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("As a service?", "Как служба?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc8, RenlatiaLife.GetString("As honey!", "Как мёд!"));
                }
            }
        }
        
        /// <summary>
        /// Officer World1Perc9, who drives the escape in episode 2, the worker revolt in episode 3
        /// and the castle plan in episode 4. Each episode checks later states first and returns on
        /// the first match.
        /// </summary>
        private void _taskDoIndex31(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            dialogData.BubblePerces = new Vector3(12.4f, 3f, -231.657f);
            dialogData.BubbleLookToRight = true;
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            int taskLevel = RenlatiaLife.UserState.EpisodeNum;
            if (taskLevel == 2)
            {
                // Episode 2 trace: the first talk falls to the end and queues Quest4. Task 32 at
                // Quest6 moves this task to 8, the mayor's quest 20 moves it to 10, and task 37
                // then sets it to 20, the final state checked first here.
                if (taskModel.QuestNum == 20)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Did the soldier complete the task? Just do not ask..", "Ну что? Солдат выполнил задачу? Только не спрашивай.."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc9, RenlatiaLife.GetString("Yes. Everything is fine. Now Jack has a key. He can escape.", "Да. Все в порядке. Теперь у Ивана есть ключ. Он может бежать."));
                    return;
                }

                var taskModel23 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task23Mayor);
                // The mayor at 20 means he agreed to keep quiet. Success queues quest 10, which
                // _taskDoIndex37 needs to hand over the key.
                if(taskModel23.QuestNum == 20)
                {
                    dialogData.IsSuccess = true;

                    dialogData.TasksForEnable.Add(taskModel.ChangeQuest(10));

                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I agreed with the mayor!", "Все, с мэром я договорился!"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc9, RenlatiaLife.GetString("About what?", "О чем?"));
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Come on! About his silence when we free Jack.", "Да блин. Чтобы он молчал, когда мы освободим Ивана."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc9, RenlatiaLife.GetString("Oh, yes. Call the soldier then, he will give Jack the key.", "А, ну да. Зови солдата тогда, он передаст ключ Ивану."));
                    return;
                }

                var taskModel32 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task32BataSoldierMeeting);
                // Task 32 at Quest6 means the soldier was paid. Success queues quest 8, which the
                // mayor's deal branch tests.
                if (taskModel32.QuestNum == TasksDTO.World1Task32BataSoldierMeetingQuest6)
                {
                    dialogData.IsSuccess = true;

                    dialogData.TasksForEnable.Add(taskModel.ChangeQuest(8));

                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I found a soldier who’s ready to help.", "Я нашел одного солдата, он готов помочь."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc9, RenlatiaLife.GetString("What soldier? For what?", "Какого солдата? Для чего?"));
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Really?! To free Jack!", "Ну ёлки. Чтобы вытащить моего сотрудника.. Ивана."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc9, RenlatiaLife.GetString("Ah, sure. I need a cover. Let the mayor know.", "А, точно. Но мне нужно прикрытие. Чтобы мэр был в курсе этого."));
                    return;
                }

                // At Quest4 the officer repeats the request for a volunteer.
                if (taskModel.QuestNum == TasksDTO.World1Task31HarbosPowerQuest4)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("So how Jack can escape?", "Ну, так как можно Ивану сбежать?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc9, RenlatiaLife.GetString("I need a soldier for help. Find a volunteer, please.", "Мне в помощь нужен солдат. Найди добровольца."));
                    return;
                }

                // Any episode-2 state not matched above reaches this point and queues Quest4
                // whatever the current value. It also starts E2_AccessEscapeFromBat.
                dialogData.IsSuccess = true;

                dialogData.TasksForEnable.Add(taskModel.ChangeQuest(TasksDTO.World1Task31HarbosPowerQuest4));
                dialogData.BigQuestChange1.SetAsNew(TaskBigs.E2_AccessEscapeFromBat);

                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I would like to request bail for my employee. He is imprisoned here..", "Можно я внесу залог за своего сотрудника? Его тут посадили.."));
                dialogData.AddDialogMsg(PercsDTO.World1Perc9, RenlatiaLife.GetString("There are no such laws. But I would let Jack go. The Fogners imprisoned him illegitimately.", "Залог? Тут нет таких законов. Но я бы отпустил Ивана. Фогнеры навязали нам его сюда."));
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("So can you let him go?", "О, так может отпустите?"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc9, RenlatiaLife.GetString("I can’t. I need a soldier for help. Find a volunteer, please.", "Так просто не могу. Мне в помощь нужен солдат. Найди добровольца."));
                return;
            }
            else if(taskLevel == 3)
            {
                // In episode 3 Hero2 only gets small talk.
                if (heroType == UserStateData.HeroTypes.Hero2)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("The uniform suits you!", "А Вам идет форма."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc9, RenlatiaLife.GetString("Aha.", "Ага."));
                    return;
                }

                // At Quest31 the officer sends the hero to the mayor, who closes episode 3.
                if (taskModel.QuestNum == TasksDTO.World1Task31HarbosPowerQuest31)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("So what’s next?", "Так, что делаем дальше?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc9, RenlatiaLife.GetString("Talk to the mayor while I deal with things here.", "Поговори с мэром. Пока я тут все организую."));
                    return;
                }

                var taskModel41 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task41Gamin);
                var taskModel42 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task42Woodcutter);
                // Both workers must have agreed, with tasks 41 and 42 at 2 or more. Success queues
                // Quest31, sets Bribe 229000, completes E3_Revolt and starts E3_TalkMayor.
                if (taskModel41.QuestNum >= 2 &&
                    taskModel42.QuestNum >= 2)
                {
                    dialogData.IsSuccess = true;

                    dialogData.TasksForEnable.Add(taskModel.ChangeQuest(TasksDTO.World1Task31HarbosPowerQuest31));
                    dialogData.Bribe = 229000;

                    dialogData.BigQuestChange1.SetAsCompleted(TaskBigs.E3_Revolt);
                    dialogData.BigQuestChange2.SetAsNew(TaskBigs.E3_TalkMayor);

                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("It was not too difficult. The workers will support us!", "Все оказалось не так сложно. Рабочие нас поддержат, когда потребуется."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc9, RenlatiaLife.GetString("Great! However, we still need funds to organize and cover some expenses. Talk to the mayor, again.", "Здорово. Но нужны средства еще на организацию.. Некоторые расходы. И еще поговори потом с мэром.."));
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Okay, I’ll talk to him. Here is the money for organizing..", "Понятно. С мэром поговорю. Вот тебе на организацию.."));
                    return;
                }

                var taskModel28 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task28AdditionalInfoTalk);
                // Before the workers agree, the 'B' project talk needs task 28 at Quest31 or
                // above.
                if (taskModel28.QuestNum >= TasksDTO.World1Task28AdditionalInfoTalkQuest31)
                {
                    dialogData.IsSuccess = true;

                    var taskModel18 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task18MillerRecommend);
                    // Task 18 is raised to Quest2 only if it is still below, so repeat talks do
                    // not move a task 18 already at Quest3 or Quest9 backwards.
                    if (taskModel18.QuestNum < TasksDTO.World1Task18MillerRecommendQuest2)
                    {
                        dialogData.TasksForEnable.Add(taskModel18.ChangeQuest(TasksDTO.World1Task18MillerRecommendQuest2));
                    }

                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I'm from Kathy. It’s time to implement the 'B' project", "Я от Кати. По поводу проекта 'Б'. Пора его реализовывать."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc9, RenlatiaLife.GetString("Yes, it’s high time! But we need the support of workers.", "Давно пора. Но для этого нам нужна поддержка рабочих."));
                    return;
                }

                // Without the 'B' project the officer does not understand the question.
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Are there some ideas about the government?", "Может есть какие-то идеи насчет правительства?"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc9, RenlatiaLife.GetString("What do you mean?", "Что? Не понимаю о чем ты?"));
                return;
            }
            else if (taskLevel == 4)
            {
                // In episode 4 Hero2 only gets small talk.
                if (heroType == UserStateData.HeroTypes.Hero2)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("The uniform suits you!", "А Вам идет форма."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc9, RenlatiaLife.GetString("Aha.", "Ага."));
                    return;
                }

                var taskModel52 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task52GetAccessToGov);
                // Castle access (task 52 at Quest9) is checked first and ends the episode. Quest41
                // is queued, so TaskCompletedDoResort swaps the flags.
                if(taskModel52.QuestNum >= TasksDTO.World1Task52GetAccessToGovQuest9)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Access to the castle granted!", "Доступ к замку получен!"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc9, RenlatiaLife.GetString("Well-done! Let's rock!", "Отлично! За работу!"));

                    dialogData.IsSuccess = true;
                    dialogData.DoDark = true;

                    // E4_BataAccessGov completes and GetProfit starts, and DoDark is set.
                    dialogData.TasksForEnable.Add(taskModel.ChangeQuest(TasksDTO.World1Task31HarbosPowerQuest41));

                    dialogData.BigQuestChange1.SetAsCompleted(TaskBigs.E4_BataAccessGov);
                    dialogData.BigQuestChange2.SetAsNew(TaskBigs.GetProfit);

                    // Episode and story jump straight to 7. Episode 7 is where the bank pays out.
                    dialogData.ChangeEpisodeNum = 7;
                    dialogData.StoryNum = 7;
                    return;
                }

                // At Quest35 the officer repeats the castle instruction.
                if (taskModel.QuestNum == TasksDTO.World1Task31HarbosPowerQuest35)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("So what should I do next?", "Так, что мне дальше делать?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc9, RenlatiaLife.GetString("Get access to the castle of the government and let me know. We will do the rest.", "Получи доступ к замку правительства, и сообщи мне. Остальное мы все сделаем."));
                    return;
                }

                var taskModel23 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task23Mayor);
                // The mayor at Quest34 (helmet handed in) lets this task move to Quest35. The
                // mayor and the market chief both check that value.
                if(taskModel23.QuestNum == TasksDTO.World1Task23MayorQuest34)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I found the helmet. The mayor should have given it to you.", "Все, я нашел шлем. Мэр должен был вам его передать."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc9, RenlatiaLife.GetString("Yes, he did. The helmet does translate the commands to the Force Squad! We need to get into the government.", "Да, он передал. Через шлем действительно поступают команды Отряду Силы. Нам нужно попасть в правительство."));

                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("For what?", "Для чего нам в правительство?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc9, RenlatiaLife.GetString("Get access to the castle of the government and let me know. We will do the rest.", "Получи доступ к замку правительства, и сообщи мне. Остальное мы все сделаем."));

                    dialogData.IsSuccess = true;

                    // E4_DealHelmetWithBata completes and E4_GetAccessToGov starts.
                    dialogData.TasksForEnable.Add(taskModel.ChangeQuest(TasksDTO.World1Task31HarbosPowerQuest35));

                    dialogData.BigQuestChange1.SetAsCompleted(TaskBigs.E4_DealHelmetWithBata);
                    dialogData.BigQuestChange2.SetAsNew(TaskBigs.E4_GetAccessToGov);
                    return;
                }
                
                // At Quest31, left from episode 3, the officer only scolds the hero for losing the
                // helmet.
                if(taskModel.QuestNum == TasksDTO.World1Task31HarbosPowerQuest31)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I found the helmet of the Fogners. Through it, we can learn a lot about them. But I lost it.", "Я нашел шлем Фогнеров, через него можно многое о них узнать. Но я его потерял."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc9, RenlatiaLife.GetString("What dolt! I wish you join the army to become a real man!", "Раздолбайство на гражданке. На годик бы тебя в армию."));
                    return;
                }
            }

            // Unmatched states and other episodes give stock lines.
            if (heroType == UserStateData.HeroTypes.Hero1)
            {
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("When will you get a new star?", "Когда новую звезду получишь?"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc9, RenlatiaLife.GetString("As soon as possible.", "Как только, так сразу."));
            }
            else if (heroType == UserStateData.HeroTypes.Hero2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("The uniform suits you!", "А Вам идет форма."));
                dialogData.AddDialogMsg(PercsDTO.World1Perc9, RenlatiaLife.GetString("Aha.", "Ага."));
            }
        }

        /// <summary>
        /// Soldier World1Perc10 in episode 2, who matters only while task 31 is at Quest4.
        /// </summary>
        private void _taskDoIndex32(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            dialogData.BubblePerces = new Vector3(29.9f, 3f, -245.05f);
            dialogData.BubbleLookToRight = true;
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            // Hero2 is rejected and returns.
            if (heroType == UserStateData.HeroTypes.Hero2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Yeah .. the army .. nostalgia.", "Даа.. армия.. ностальгия."));
                dialogData.AddDialogMsg(PercsDTO.World1Perc10, RenlatiaLife.GetString("Get lost!", "Да пошел ты."));
                return;
            }

            int taskLevel = RenlatiaLife.UserState.EpisodeNum;
            if (taskLevel == 2)
            {
                var taskModel31 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task31HarbosPower);
                // The recruitment works only while task 31 holds exactly Quest4.
                if (taskModel31.QuestNum == TasksDTO.World1Task31HarbosPowerQuest4)
                {
                    // Already at Quest6 there is no second payment, only a reminder.
                    if (taskModel.QuestNum == TasksDTO.World1Task32BataSoldierMeetingQuest6)
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Do not go anywhere.", "Никуда не уходи."));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc10, RenlatiaLife.GetString("Yes, of course.", "Да да, конечно."));
                        return;
                    }

                    // With World1Item9ArmyTicket the ticket is consumed, Bribe is set to 50 and
                    // Quest6 is queued, the value task 31 waits for.
                    if (RenlatiaLife.UserState.HasHeroInventory(worldNum, heroType, ItemsDTO.World1Item9ArmyTicket))
                    {
                        dialogData.IsSuccess = true;

                        dialogData.TasksForEnable.Add(taskModel.ChangeQuest(TasksDTO.World1Task32BataSoldierMeetingQuest6));

                        dialogData.Bribe = 50;

                        dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(false, heroType, worldNum, ItemsDTO.World1Item9ArmyTicket));
                        
                        // The intro line differs by whether the hero had already been sent for the
                        // ticket (Quest2).
                        if (taskModel.QuestNum == TasksDTO.World1Task32BataSoldierMeetingQuest2)
                        {
                            dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Here's your pass. Will you help us now?", "Вот тебе твой пропуск. Теперь поможешь нам?"));
                            dialogData.AddDialogMsg(PercsDTO.World1Perc10, RenlatiaLife.GetString("Yes, but I need some money.. To buy sweets.", "Да, но вот бы мне чуть денег.. Сладкого купить."));
                            dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Well, it's clear.. How much?", "Ну, понятно.. Сколько?"));
                        }
						else
						{
                            dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Hey, servant! Will you help us with the officer to turn the deal?", "Эй, служивый! Поможешь нам с офицером провернуть дельце?"));
                            dialogData.AddDialogMsg(PercsDTO.World1Perc10, RenlatiaLife.GetString("Oh, you found my military man. Well, I will help you. But here I would have a little money .. To buy sweets.", "О, ты нашел мой военник. Хорошо, я помогу вам. Но вот бы мне чуть денег.. Сладкого купить."));
                            dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Well, it's clear.. How much?", "Ну, понятно.. Сколько?"));
                        }
                        return;
                    }

                    // Without the ticket the first talk succeeds by queueing Quest2 and asking for
                    // the ticket.
                    dialogData.IsSuccess = true;
                    dialogData.TasksForEnable.Add(taskModel.ChangeQuest(TasksDTO.World1Task32BataSoldierMeetingQuest2));

                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Hey, servant! Will you help us with the officer to turn the deal?", "Эй, служивый! Поможешь нам с офицером провернуть дельце?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc10, RenlatiaLife.GetString("Good. But first, help me find my military ticket.", "Эм, хорошо. Но для начала помоги мне найти мой военный билет."));
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("And where can I find it?", "И где же я его найду?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc10, RenlatiaLife.GetString("It must be somewhere close. Maybe, even in the territory of the Battalion.", "Он где-то недалеко должен быть. Может даже на территории Батальона."));
                    return;
                }

                // Once task 31 has passed Quest4, the soldier only agrees to wait.
                if (taskModel31.QuestNum > TasksDTO.World1Task31HarbosPowerQuest4)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Do not go anywhere.", "Никуда не уходи."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc10, RenlatiaLife.GetString("Yes, of course.", "Да да, конечно."));
                    return;
                }
            }

            // Other episodes give stock lines.
            if (heroType == UserStateData.HeroTypes.Hero1)
            {
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("As a service?", "Как служба?"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc10, RenlatiaLife.GetString("Get lost!", "Да пошел ты."));
            }
            else if (heroType == UserStateData.HeroTypes.Hero2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Yeah .. the army .. nostalgia.", "Даа.. армия.. ностальгия."));
                dialogData.AddDialogMsg(PercsDTO.World1Perc10, RenlatiaLife.GetString("Get lost!", "Да пошел ты."));
            }
        }

        /// <summary>
        /// Flavor text; Hero2 returns early and Hero1 gets one line, with no success either way.
        /// </summary>
        private void _taskDoIndex33(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            dialogData.IsSuccess = false;

            if (heroType == UserStateData.HeroTypes.Hero2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Yes, there were times. I remember how I served here.", "Да, были времена. Помню как служил тут."));
                return;
            }

            dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("No, I do not have anything to do in the barracks.", "Не, в казарме мне делать точно нечего."));
        }

        /// <summary>
        /// Flavor text only. Hero2 returns first, so the later branches see Hero1.
        /// </summary>
        private void _taskDoIndex34(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            dialogData.IsSuccess = false;

            if (heroType == UserStateData.HeroTypes.Hero2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("I would not want to be here.", "Не хотелось бы тут оказаться."));
                return;
            }

            if (heroType == UserStateData.HeroTypes.Hero1)
            {
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Hmm", "Хм"));
            }
            else
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Hmm", "Хм"));
            }
        }

        /// <summary>
        /// Flavor text only, shaped like _taskDoIndex34.
        /// </summary>
        private void _taskDoIndex35(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            dialogData.IsSuccess = false;

            if (heroType == UserStateData.HeroTypes.Hero2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("I would not want to be here.", "Не хотелось бы тут оказаться."));
                return;
            }

            if (heroType == UserStateData.HeroTypes.Hero1)
            {
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Hmm", "Хм"));
            }
            else
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Hmm", "Хм"));
            }
        }

        /// <summary>
        /// Adds nothing and reports failure, so DoTaskDialog returns its defaults for this task.
        /// </summary>
        private void _taskDoIndex36(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            dialogData.IsSuccess = false;
        }

        /// <summary>
        /// The soldier at the spot where the mayor placed him, in episode 2.
        /// </summary>
        private void _taskDoIndex37(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            dialogData.BubblePerces = new Vector3(35.722f, 3f, -299.42f);
            dialogData.BubbleLookToRight = true;
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            // Hero2 is rejected and returns.
            if (heroType == UserStateData.HeroTypes.Hero2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Yeah .. the army .. nostalgia.", "Даа.. армия.. ностальгия."));
                dialogData.AddDialogMsg(PercsDTO.World1Perc10, RenlatiaLife.GetString("Get lost!", "Да пошел ты."));
                return;
            }

            int taskLevel = RenlatiaLife.UserState.EpisodeNum;
            if (taskLevel == 2)
            {
                var taskModel31 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task31HarbosPower);
                var taskModel23 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task23Mayor);
                // With task 31 at 10 (officer ready) the talk succeeds and sets DoDark.
                if (taskModel31.QuestNum == 10)
                {
                    dialogData.IsSuccess = true;

                    dialogData.DoDark = true;
                    // The suit key goes to Hero2, not to the talking hero, and is placed at a
                    // world position. _taskDoIndex38 then needs Hero2 to use it.
                    dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(true, UserStateData.HeroTypes.Hero2, worldNum, ItemsDTO.World1Item8FarmSuitKey, new Vector3(34f, -1.44f, -288f)));

                    // Quest6 is assigned directly. TaskCompletedDoResort disables PercBataSoldier
                    // at exactly this value.
                    taskModel.QuestNum = TasksDTO.World1Task37GuardPositionQuest6;

                    dialogData.BigQuestChange1.SetAsCompleted(TaskBigs.E2_AccessEscapeFromBat);

                    // This task closes and task 31 is queued to 20, the officer's final episode-2
                    // state.
                    dialogData.TasksForEnable.Add(taskModel.ChangeEnableAndHightLight(false, false));
                    dialogData.TasksForEnable.Add(taskModel31.ChangeQuest(20));
                    // The mayor task is re-enabled with highlight for Hero2's talk, which ends
                    // episode 2.
                    dialogData.TasksForEnable.Add(taskModel23.ChangeEnableAndHightLight(true, true));

                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Hey, man! Took the money and wanted to slip away? You promised to help!", "Ты чего? Взял деньги и хотел слинять? Ты обещал помочь!"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc10, RenlatiaLife.GetString("I’m here to help you. What should I do?", "Да все нормально. Так, что надо делать?"));
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Go to the officer, he will give you the key.", "Подойди к офицеру, он даст тебе ключ."));
                    return;
                }

                // Any other task 31 value gives a reminder without change.
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Hey, man! Took the money and wanted to slip away?", "Ты чего? Взял деньги и хотел слинять?"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc10, RenlatiaLife.GetString("Well, of course not.", "Ну, нет конечно."));
                return;
            }

            // Other episodes give stock lines.
            if (heroType == UserStateData.HeroTypes.Hero1)
            {
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("As a service?", "Как служба?"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc10, RenlatiaLife.GetString("Get lost!", "Да пошел ты."));
            }
            else if (heroType == UserStateData.HeroTypes.Hero2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Yeah .. the army .. nostalgia.", "Даа.. армия.. ностальгия."));
                dialogData.AddDialogMsg(PercsDTO.World1Perc10, RenlatiaLife.GetString("Get lost!", "Да пошел ты."));
            }
        }

        /// <summary>
        /// Lock for Door7, which the talking hero opens by holding World1Item8FarmSuitKey.
        /// </summary>
        private void _taskDoIndex38(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            // _taskDoIndex37 gives the key to Hero2, so only the hero carrying it succeeds.
            if (RenlatiaLife.UserState.HasHeroInventory(worldNum, heroType, ItemsDTO.World1Item8FarmSuitKey))
            {
                // Quest 9 is the threshold TaskCompletedDoResort uses. The key is consumed and the
                // task closed.
                taskModel.QuestNum = 9;
                dialogData.IsSuccess = true;

                dialogData.TasksForEnable.Add(taskModel.ChangeEnableAndHightLight(false, false));

                dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(false, heroType, worldNum, ItemsDTO.World1Item8FarmSuitKey));
            }
        }

        /// <summary>
        /// World1Perc12 sells the Battalion pass to Hero1 in episode 2.
        /// </summary>
        private void _taskDoIndex17(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            dialogData.BubblePerces = new Vector3(-24.4f, 3f, -189.71f);
            dialogData.BubbleLookToRight = true;

            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            int taskLevel = RenlatiaLife.UserState.EpisodeNum;
            if (taskLevel == 2)
            {
                if (heroType == UserStateData.HeroTypes.Hero2)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("How are you?", "Как дела?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc12, RenlatiaLife.GetString("Get lost!", "Отвали!"));
                    return;
                }

                // Quest 9 is checked first, so the pass is sold only once.
                if (taskModel.QuestNum == 9)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Duuuude!", "Чувааааак!"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc12, RenlatiaLife.GetString("Duuuude!", "Чувааааак!"));
                    return;
                }
                
                var taskModel30 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task30GuardPosition);
                // Quest 4, queued from _taskDoIndex39, and task 30 at Quest2 lead to the same
                // result with different lines.
                if (taskModel.QuestNum == 4)
                {
                    dialogData.IsSuccess = true;
                    taskModel.QuestNum = 9;

                    // Both paths set Bribe 40000 and queue task 30 as an enabled Action task. The
                    // pass is added to the talking hero.
                    dialogData.Bribe = 40000;

                    dialogData.TasksForEnable.Add(taskModel30.ChangeEnableAndHightLightAndType(true, false, TaskTypes.Action));
                    
                    dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(true, heroType, worldNum, ItemsDTO.World1Item7BattalionPass));

                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Hey, man! Don’t you want to return something?", "Эй, чувак! Не хочешь вернуть кое-что?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc12, RenlatiaLife.GetString("What? Are you kidding me?", "Чё? Оборзел что-ли?"));
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Okay, I do not have time. How much do you want for a pass to the Battalion?", "Ладно, мне некогда. Сколько хочешь за пропуск в Батальон?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc12, RenlatiaLife.GetString("Well..", "Ну.."));
                    return;
                }

                // This path does not need the veteran step. Asking the guard alone (task 30 at
                // Quest2) is enough.
                if (taskModel30.QuestNum == TasksDTO.World1Task30GuardPositionQuest2)
                {
                    dialogData.IsSuccess = true;
                    taskModel.QuestNum = 9;

                    dialogData.Bribe = 40000;

                    dialogData.TasksForEnable.Add(taskModel30.ChangeEnableAndHightLightAndType(true, false, TaskTypes.Action));
                    
                    dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(true, heroType, worldNum, ItemsDTO.World1Item7BattalionPass));

                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Hey man! Do you know how to get to the Battalion?", "Эй, чувак! Не знаешь как можно попасть в Батальон?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc12, RenlatiaLife.GetString("There is an option – I can adjust the pass. But not for free..", "Есть вариант, могу подогнать пропуск. Но не бесплатно.."));
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("How much?", "Понятное дело.. сколько?"));
                    return;
                }
            }

            // Other episodes and unmatched states give stock lines.
            if (heroType == UserStateData.HeroTypes.Hero1)
            {
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Duuuude!", "Чувааааак!"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc12, RenlatiaLife.GetString("Duuuude!", "Чувааааак!"));
            }
            else if (heroType == UserStateData.HeroTypes.Hero2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("How are you?", "Как дела?"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc12, RenlatiaLife.GetString("Get lost!", "Отвали!"));
            }
        }

        /// <summary>
        /// World1Perc12 at a new spot in episode 4.
        /// </summary>
        private void _taskDoIndex43(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            dialogData.BubblePerces = new Vector3(-23.64f, 3f, -201.95f);
            dialogData.BubbleLookToRight = false;
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            int taskLevel = RenlatiaLife.UserState.EpisodeNum;
            // In episode 4 any Hero1 talk succeeds without an item check.
            if (taskLevel == 4 && heroType == UserStateData.HeroTypes.Hero1)
            {
                // Quest9 is assigned directly. TaskCompletedDoResort moves PercGamin with it.
                taskModel.QuestNum = TasksDTO.World1Task43GaminPositionQuest9;
                dialogData.IsSuccess = true;

                dialogData.DoDark = true;
                dialogData.TasksForEnable.Add(taskModel.ChangeEnableAndHightLight(false, false));
                // Removal of the helmet of Obedience and addition of World1Item13BataHelmetKey are
                // both queued. Task 46 consumes that key.
                dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(false, heroType, worldNum, ItemsDTO.World1Item12HelmetOfObedience));
                dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(true, heroType, worldNum, ItemsDTO.World1Item13BataHelmetKey));

                // Bribe is set to 120, alongside DoDark and closing the task.
                dialogData.Bribe = 120;

                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Hey, dude! How can I open the exit from here?", "Чувак! Как можно открыть выход отсюда?"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc12, RenlatiaLife.GetString("I can give you the key, just for a few coins..", "Могу подогнать тебе ключик, всего-то за несколько монет.."));
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Deal!", "Ясно. Давай.."));
                return;
            }

            // Hero2 and other episodes give stock lines.
            if (heroType == UserStateData.HeroTypes.Hero1)
            {
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Duuuude!", "Чувааааак!"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc12, RenlatiaLife.GetString("Duuuude!", "Чувааааак!"));
            }
            else if (heroType == UserStateData.HeroTypes.Hero2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("How are you?", "Как дела?"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc12, RenlatiaLife.GetString("Get lost!", "Отвали!"));
            }
        }

        /// <summary>
        /// World1Perc15 in episode 4, and only Hero1 is answered with story lines.
        /// </summary>
        private void _taskDoIndex44(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            int taskLevel = RenlatiaLife.UserState.EpisodeNum;
            if (taskLevel == 4 && heroType == UserStateData.HeroTypes.Hero1)
            {
                // At Quest5 the line depends only on whether the hero holds the helmet of
                // Obedience, and nothing changes.
                if(taskModel.QuestNum == TasksDTO.World1Task44BataHelmetNeedMoneyQuest5)
                {
                    if (RenlatiaLife.UserState.HasHeroInventory(worldNum, heroType, ItemsDTO.World1Item12HelmetOfObedience))
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I found yours.. no, I can’t find your helmet.", "Я нашел твой.. хотя нет.. я не могу найти твой шлем."));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc15, RenlatiaLife.GetString("It’s a pity! Be this helmet in the hands of the legitimate authorities and the army, Fargos would be overthrown.", "Очень жаль. Попади этот шлем в руки законной власти и армии, Фаргоса свергли бы."));
                    }
                    else
                    {
                        dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Thank you for the key. I'll look for your helmet.", "Спасибо за ключ. Пойду поищу твой шлем."));                        
                        dialogData.AddDialogMsg(PercsDTO.World1Perc15, RenlatiaLife.GetString("I hope you will find it.", "Я очень надеюсь, что ты его найдешь."));
                    }
                }
                else
                {
                    // The first talk queues Quest5 and gives World1Item11BataHelmet, which task 45
                    // consumes.
                    dialogData.IsSuccess = true;

                    dialogData.TasksForEnable.Add(taskModel.ChangeQuest(TasksDTO.World1Task44BataHelmetNeedMoneyQuest5));
                    dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(true, heroType, worldNum, ItemsDTO.World1Item11BataHelmet));

                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Hey, that’s you who seized power?", "Эй, так это вы захватили власть?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc15, RenlatiaLife.GetString("We are only soldiers. Harbos, our commander, seized power. He gives out commands through the helmet, but I lost it somewhere.", "Мы лишь солдаты. Захватил власть Харбос, наш командир. Он раздает команды через шлем, но я его потерял где-то."));
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("You’re taking commands through the helmet? Very interesting. Such a helmet would be in handy!", "Получаешь команды через шлем? Интересно. Такой шлем нам очень пригодился бы."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc15, RenlatiaLife.GetString("I'll give you the key, and you’ll be able to move forward and find the helmet. Give it back to me. And, it seems, the stones are being watched by us..", "Я дам тебе ключ, и ты сможешь пройти дальше найти шлем. Верни мне его. И, кажется, камни за нами следят.."));
                }
                return;
            }

            // Hero2 and other episodes give stock lines.
            if (heroType == UserStateData.HeroTypes.Hero1)
            {
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Duude!", "Чувааааак!"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc15, RenlatiaLife.GetString("Duude!", "Чувааааак!"));
            }
            else if (heroType == UserStateData.HeroTypes.Hero2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Poor fellow..", "Бедолага.."));
            }
        }

        /// <summary>
        /// Consumes World1Item11BataHelmet from _taskDoIndex44 and sets Quest9, so Door8 opens. The
        /// task then closes.
        /// </summary>
        private void _taskDoIndex45(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            if (RenlatiaLife.UserState.HasHeroInventory(worldNum, heroType, ItemsDTO.World1Item11BataHelmet))
            {                
                taskModel.QuestNum = TasksDTO.World1Task45BataHelmetSecondMeetingQuest9;
                dialogData.IsSuccess = true;
                dialogData.TasksForEnable.Add(taskModel.ChangeEnableAndHightLight(false, false));
                dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(false, heroType, worldNum, ItemsDTO.World1Item11BataHelmet));
            }
        }

        /// <summary>
        /// Consumes World1Item13BataHelmetKey from _taskDoIndex43 and sets Quest9, so Door9 opens.
        /// </summary>
        private void _taskDoIndex46(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;


            if (RenlatiaLife.UserState.HasHeroInventory(worldNum, heroType, ItemsDTO.World1Item13BataHelmetKey))
            {
                taskModel.QuestNum = TasksDTO.World1Task46BataHelmetThirdMeetingQuest9;
                dialogData.IsSuccess = true;
                dialogData.TasksForEnable.Add(taskModel.ChangeEnableAndHightLight(false, false));
                dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(false, heroType, worldNum, ItemsDTO.World1Item13BataHelmetKey));
            }
        }

        /// <summary>
        /// Miller World1Perc18 in episode 4. The chain runs backwards in the code: the market chief
        /// at 4 leads to Quest2, wool at Quest2 leads to Quest3, and Quest3 plus the market worker
        /// leads to Quest9.
        /// </summary>
        private void _taskDoIndex53(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;
            dialogData.BubbleLookToRight = true;
            dialogData.BubblePerces = new Vector3(102.7f, 3f, -207.45f);

            int taskLevel = RenlatiaLife.UserState.EpisodeNum;
            int heroIndex = HeroIndex(heroType);
            if (taskLevel == 4)
            {
                // At Quest3 the step completes only when task 51 is at Quest2, the paid market
                // worker.
                if (taskModel.QuestNum == TasksDTO.World1Task53MillerFindTaskQuest3)
                {
                    var taskModel51 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task51RecommendToMarketChef);
                    if (taskModel51.QuestNum == TasksDTO.World1Task51RecommendToMarketChefQuest2)
                    {
                        dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("You’ll get your wool delivery.", "Все, будет тебе доставка шерсти."));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc18, RenlatiaLife.GetString("Great, you’ll get your flour delivery to the market. ", "Отлично, будет вам доставка муки на рынок."));

                        dialogData.IsSuccess = true;

                        dialogData.BigQuestChange1.SetAsCompleted(TaskBigs.E4_DeliverFlour);
                        // Quest9 is what the market chief checks before returning the helmet.
                        // E4_DeliverFlour completes.
                        dialogData.TasksForEnable.Add(taskModel.ChangeQuest(TasksDTO.World1Task53MillerFindTaskQuest9));
                        return;
                    }

                    // Without the worker, the hint repeats.
                    dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("So, do you need a worker from the market?", "Значит, нужен еще рабочий с рынка?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc18, RenlatiaLife.GetString("Yes, he carries the wool.", "Да, он возит непосредственно шерсть."));
                    return;
                }

                if (taskModel.QuestNum == TasksDTO.World1Task53MillerFindTaskQuest2)
                {
                    // At Quest2 the talking hero must hold World1Item16SheepWool.
                    var isContainWool = RenlatiaLife.UserState.HasHeroInventory(worldNum, heroType, ItemsDTO.World1Item16SheepWool);
                    if(isContainWool)
                    {
                        dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("Here is the wool. Everything seems to be ready very soon, and the supply of wool will be ebtablished.", "Вот шерсть. Сейчас все будет готово, и начнутся поставки шерсти тебе."));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc18, RenlatiaLife.GetString("The wool is good. But we need one more worker from the market.", "Шерсть хорошая. Но нужно еще рабочего на рынке найти."));
                        dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("For what?", "А он для чего нужен?"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc18, RenlatiaLife.GetString("To transport wool.", "Он возит непосредственно шерсть."));

                        dialogData.IsSuccess = true;

                        // Success queues Quest3 and consumes the wool.
                        dialogData.TasksForEnable.Add(taskModel.ChangeQuest(TasksDTO.World1Task53MillerFindTaskQuest3));
                        dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(false, heroType, worldNum, ItemsDTO.World1Item16SheepWool));

                        // Task 41 moves to 13 and task 42 to 12. The worker's episode-4 branches
                        // stop at 11 and 12, so the worker falls to stock lines after this.
                        var taskModel41 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task41Gamin);
                        dialogData.TasksForEnable.Add(taskModel41.ChangeQuest(13));

                        var taskModel42 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task42Woodcutter);
                        dialogData.TasksForEnable.Add(taskModel42.ChangeQuest(12));
                        return;
                    }

                    dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("Greetings! Why did your flour disappear on the market?", "Приветствую! А почему на рынке пропала ваша мука?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc18, RenlatiaLife.GetString("I was paid with the sheep's wool.", "Мне за муку платили овечьей шерстью."));
                    dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("So what?", "Так, и что?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc18, RenlatiaLife.GetString("It seems there are some problems with delivery. Deal with the employee in charge for the sheep.", "Так у работника с овцами, какие-то проблемы с доставкой шерсти. Разберитесь с ним."));
                    return;
                }

                var taskModel50 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task50MarketChef);
                // The market chief at 4 opens the miller's chain by queueing Quest2.
                if (taskModel50.QuestNum == 4)
                {
                    dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("Greetings! And why did your flour disappear in the market?", "Приветствую! А почему на рынке пропала ваша мука?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc18, RenlatiaLife.GetString("I was paid for flour with sheep's wool.", "Мне за муку платили овечьей шерстью."));
                    dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("Well, and what?", "Так, и что?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc18, RenlatiaLife.GetString("So the employee with the sheep, some problems with the delivery of wool. Understand him.", "Так у работника с овцами, какие-то проблемы с доставкой шерсти. Разберитесь с ним."));

                    dialogData.IsSuccess = true;
                    dialogData.TasksForEnable.Add(taskModel.ChangeQuest(TasksDTO.World1Task53MillerFindTaskQuest2));
                    return;
                }
            }

            // Other episodes and unmatched states give stock lines.
            if (heroType == UserStateData.HeroTypes.Hero1)
            {
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Well settled!", "Хорошо устроился."));
                dialogData.AddDialogMsg(PercsDTO.World1Perc18, RenlatiaLife.GetString("Thanks, but I need an assistant.", "Помощник не помешал бы мне."));
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("I have no time.", "Мне некогда."));
            }
            else if (heroType == UserStateData.HeroTypes.Hero2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Have a nice day!", "Хорошего дня!"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc18, RenlatiaLife.GetString("Thanks, you too!", "И тебе!"));
            }
        }

        /// <summary>
        /// Market chief World1Perc16 in episode 4.
        /// </summary>
        private void _taskDoIndex50(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            dialogData.BubblePerces = new Vector3(95.60f, 3f, -109.38f);
            dialogData.BubbleLookToRight = true;
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            int taskLevel = RenlatiaLife.UserState.EpisodeNum;
            int heroIndex = HeroIndex(heroType);
            if (taskLevel == 4)
            {                              
                // Hero1 below quest 4 is turned away, so Hero2 must open the exchange.
                if (heroType == UserStateData.HeroTypes.Hero1 && taskModel.QuestNum < 4)
                {
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Hey, this guy stole my helmet!", "Эй, этот парень украл у меня шлем!"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc16, RenlatiaLife.GetString("I see you for the first time. Do not bother him, please.", "Я вижу тебя впервые. И не приставай к нему."));
                    dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("He's a thief!", "Ну он вор!"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc16, RenlatiaLife.GetString("Enough! Your word here is worthless.", "Хватит! Твое слово тут ничего не стоит."));
                    return;
                }

                // At quest 11 the castle key is given once task 4 reaches 61, the job offer from
                // _taskDoIndex4.
                if (taskModel.QuestNum == 11)
                {
                    var taskModel4 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task4MillerMissingRecommend);
                    if (taskModel4.QuestNum == 61)
                    {
                        dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("We’ve found an excellent boatman. He will work for you.", "Нашли отличного лодочника. Он будет работать."));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc16, RenlatiaLife.GetString("My respect! Take the key.", "Уважуха. Держи ключ."));

                        dialogData.IsSuccess = true;

                        // Success queues quest 12, adds World1Item15KeyForCastle and completes
                        // E4_FindBoatman.
                        dialogData.TasksForEnable.Add(taskModel.ChangeQuest(12));
                        dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(true, heroType, worldNum, ItemsDTO.World1Item15KeyForCastle));
                        dialogData.BigQuestChange1.SetAsCompleted(TaskBigs.E4_FindBoatman);
                    }
                    else
                    {
                        dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("How would we get access to the castle?", "Как бы нам получить доступ к замку?"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc16, RenlatiaLife.GetString("Hmm.. I'll give you access in exchange for your service!", "Хм. Я дам вам доступ, взамен на услугу."));
                        dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("What service?", "Какую?"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc16, RenlatiaLife.GetString("We need a good boatman for delivery by water. Find us an employee.", "Нам нужен хороший лодочник, для поставки по воде. Найдите нам сотрудника."));
                    }
                    return;
                }

                // This task reuses task 48's Quest9 constant as the state after the helmet
                // hand-over.
                if (taskModel.QuestNum == TasksDTO.World1Task48MarketGetHelmetTaskQuest9)
                {
                    var taskModel31 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task31HarbosPower);
                    // With task 31 at Quest35 (castle plan from the officer) the boat request
                    // starts and quest 11 is queued.
                    if(taskModel31.QuestNum == TasksDTO.World1Task31HarbosPowerQuest35)
                    {
                        dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("How would we get access to the castle?", "Как бы нам получить доступ к замку?"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc16, RenlatiaLife.GetString("Hmm.. I'll give you access in exchange for your service!", "Хм. Я дам вам доступ, взамен на услугу."));
                        dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("What service?", "Какую?"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc16, RenlatiaLife.GetString("We need a good boatman for delivery by water. Find us an employee.", "Нам нужен хороший лодочник, для поставки по воде. Найдите нам сотрудника."));

                        dialogData.IsSuccess = true;

                        dialogData.TasksForEnable.Add(taskModel.ChangeQuest(11));

                        // QuestNum 60 is written directly on task 4's model rather than queued.
                        // Task 4 is re-enabled as a Dialog task so _taskDoIndex4 can make the job
                        // offer.
                        var taskModel4 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task4MillerMissingRecommend);
                        taskModel4.QuestNum = 60;
                        dialogData.TasksForEnable.Add(taskModel4.ChangeEnableAndHightLightAndType(true, false, TaskTypes.Dialog));

                        // Task 49 is queued to 3, which moves it past the quest-2 check in the
                        // mayor's episode-4 branch.
                        var taskModel49 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task49FindingBadBoyAtTheMarket);
                        dialogData.TasksForEnable.Add(taskModel49.ChangeQuest(3));

                        dialogData.BigQuestChange1.SetAsNew(TaskBigs.E4_FindBoatman);
                        return;
                    }
                }

                // At quest 4 the helmet is returned once the miller is at Quest9. The quest then
                // moves to task 48's Quest9 constant.
                if (taskModel.QuestNum == 4)
                {
                    var taskModel53 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task53MillerFindTask);
                    if (taskModel53.QuestNum == TasksDTO.World1Task53MillerFindTaskQuest9)
                    {
                        dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("The miller agreed.", "Ну все, мельник дал добро."));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc16, RenlatiaLife.GetString("Great! We’ve found the helmet. Take it!", "Отлично. Мы тут, кстати, нашли шлем. Забирай."));

                        dialogData.IsSuccess = true;

                        dialogData.TasksForEnable.Add(taskModel.ChangeQuest(TasksDTO.World1Task48MarketGetHelmetTaskQuest9));
                        dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(true, heroType, worldNum, ItemsDTO.World1Item12HelmetOfObedience));
                        return;
                    }

                    // Before the miller finishes, the flour request repeats.
                    dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("So what do we need to do to get the helmet back?", "Так, что нам надо сделать, чтобы вернуть шлем?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc16, RenlatiaLife.GetString("The miller stopped supplying flour. Find out what happened to him and recommence the delivery.", "Мельник перестал поставлять муку. Выясни, что с ним случилось, и наладь поставки."));
                    return;
                }

                // The first talk below 4 succeeds, queues quest 4 and starts E4_DeliverFlour.
                if (taskModel.QuestNum < 4)
                {
                    dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("Good afternoon! I would like to take back what belongs to me.", "Добрый день! Хотел бы забрать обратно, что нам принадлежит."));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc16, RenlatiaLife.GetString("Okay, I'll talk to the guy, but in return to a service..", "Хорошо, поговорю с парнем. Но взамен на услугу.."));
                    dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("What service?", "Какую?"));
                    dialogData.AddDialogMsg(PercsDTO.World1Perc16, RenlatiaLife.GetString("The miller stopped supplying flour. Find out what happened to him and recommence the delivery.", "Мельник перестал поставлять муку. Выясни, что с ним случилось, и наладь поставки."));

                    dialogData.IsSuccess = true;
                    dialogData.TasksForEnable.Add(taskModel.ChangeQuest(4));
                    dialogData.BigQuestChange2.SetAsNew(TaskBigs.E4_DeliverFlour);
                    return;
                }
            }

            // Other episodes and unmatched states give stock lines.
            if (heroType == UserStateData.HeroTypes.Hero1)
            {
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Great outfit.", "Отличный прикид."));
                dialogData.AddDialogMsg(PercsDTO.World1Perc16, RenlatiaLife.GetString("Do not interfere!", "Не мешайся!"));
            }
            else if (heroType == UserStateData.HeroTypes.Hero2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("I would better keep silent.", "Я лучше промолчу."));
            }
        }

        /// <summary>
        /// Market worker World1Perc17 in episode 4.
        /// </summary>
        private void _taskDoIndex51(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            dialogData.BubblePerces = new Vector3(92f, 3f, -122.06f);
            dialogData.BubbleLookToRight = true;
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            int taskLevel = RenlatiaLife.UserState.EpisodeNum;
            int heroIndex = HeroIndex(heroType);
            if (taskLevel == 4)
            {
                // The deal is offered below Quest2 while the miller is at Quest3.
                if (taskModel.QuestNum < TasksDTO.World1Task51RecommendToMarketChefQuest2)
                {
                    var taskModel53 = RenlatiaLife.Tasks.GetTaskModel(worldNum, TasksDTO.World1Task53MillerFindTask);
                    if (taskModel53.QuestNum == TasksDTO.World1Task53MillerFindTaskQuest3)
                    {
                        dialogData.AddDialogMsg(heroIndex, RenlatiaLife.GetString("Can you recommence the delivery of wool to the miller?", "Можете возобновить доставку шерсти к мельнику?"));
                        dialogData.AddDialogMsg(PercsDTO.World1Perc17, RenlatiaLife.GetString("No problem – just let him pay me for the whole week at once!", "Да, без проблем. Только пускай оплатит мне неделю сразу."));

                        // Hero2 defers to Hero1 without success.
                        if (heroType == UserStateData.HeroTypes.Hero2)
                        {
                            dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Okay, wait a moment! Rich will come to you soon.", "Хорошо, сейчас Рич подойдет к тебе."));
                            return;
                        }

                        // Hero1 succeeds, sets Bribe 10000 and queues Quest2. The miller checks
                        // that value to finish the flour delivery.
                        if (heroType == UserStateData.HeroTypes.Hero1)
                        {
                            dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("Okay, here's your salary.", "Хорошо, вот тебе жалованье."));

                            dialogData.IsSuccess = true;

                            dialogData.Bribe = 10000;

                            dialogData.TasksForEnable.Add(taskModel.ChangeQuest(TasksDTO.World1Task51RecommendToMarketChefQuest2));
                            return;
                        }
                        return;
                    }
                }
            }

            // Other episodes and unmatched states give stock lines.
            if (heroType == UserStateData.HeroTypes.Hero1)
            {
                dialogData.AddDialogMsg(LevelContoller.C_SELF_NUMBER, RenlatiaLife.GetString("How to trade?", "Как торговля?"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc17, RenlatiaLife.GetString("What do you want?", "Тебе то что?"));
            }
            else if (heroType == UserStateData.HeroTypes.Hero2)
            {
                dialogData.AddDialogMsg(LevelContoller.C_NOT_SELF_NUMBER, RenlatiaLife.GetString("Good trade!", "Хорошей торговли!"));
                dialogData.AddDialogMsg(PercsDTO.World1Perc17, RenlatiaLife.GetString("Surely!", "Обязательно!"));
            }
        }

        /// <summary>
        /// Castle gate, opened by the talking hero's World1Item15KeyForCastle.
        /// </summary>
        private void _taskDoIndex52(TaskModel taskModel, UserStateData.HeroTypes heroType, ref TaskDialogData dialogData)
        {
            int worldNum = taskModel.WorldNum;
            dialogData.IsSuccess = false;

            // The key comes from the market chief at quest 11.
            if (RenlatiaLife.UserState.HasHeroInventory(worldNum, heroType, ItemsDTO.World1Item15KeyForCastle))
            {
                // Quest9 opens Door11 in TaskCompletedDoResort and is the officer's episode-4
                // trigger. The key is consumed.
                taskModel.QuestNum = TasksDTO.World1Task52GetAccessToGovQuest9;
                dialogData.IsSuccess = true;

                dialogData.TasksForEnable.Add(taskModel.ChangeEnableAndHightLight(false, false));

                dialogData.InventoryChanges.Add(new TaskDialogInventoryChange(false, heroType, worldNum, ItemsDTO.World1Item15KeyForCastle));

                // E4_GetAccessToGov completes and E4_BataAccessGov starts. The officer completes
                // that next step when the episode ends.
                dialogData.BigQuestChange1.SetAsCompleted(TaskBigs.E4_GetAccessToGov); 
                dialogData.BigQuestChange2.SetAsNew(TaskBigs.E4_BataAccessGov);
            }
        }
    }
}
