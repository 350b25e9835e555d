// Scene 2 (the level) as the Unity scene holds it, built in code with placeholder art and a small placeholder layout.
using System.Linq;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Stores;

// Layout: map (x, y) is world (x, ?, y); Up = -x, Right = +y, Down = +x, Left = -y (HeroMan's directions).
// Layers as LevelContoller's IgnoreLayerCollision pairs allow: heroes 9 (set by LevelContoller), task dots 10,
// enemies 11, hero changers 12, stop points 13 (met by heroes and enemies only), signs 14.
public static class LevelScene
{
	/// <summary>
	/// Builds the level in a fixed order. Prefabs are registered first. Then come the controller
	/// and its audio, the level containers, the camera, the bubbles, the exit, and the stop points
	/// and task dots. The task controller, the UI and the text dump follow. Last,
	/// LevelObjectsLayout places the level's objects, reading the controller and task controller
	/// that exist by then.
	/// </summary>
	public static void Build()
	{
		Kit.BeginScene();

		BuildPrefabs();

		var controllerObj = Kit.Obj("LevelController");
		// LevelObjectsLayout finds the controller through this tag, so the tag must be set before
		// it runs.
		controllerObj.tag = "LevelController";
		// This AudioSource sits on the controller object itself; the music sting gets its own
		// child object on the next line.
		Kit.Add<AudioSource>(controllerObj);
		var lc = Kit.Add<LevelContoller>(controllerObj);
		lc.MusicStingSource = Kit.Add<AudioSource>(Kit.Obj("MusicStingSource", controllerObj));
		// Each public AudioClip field gets a clip named after the field, so a new clip field is
		// filled with no further code.
		foreach (var field in typeof(LevelContoller).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
		{
			field.SetValue(lc, Kit.Clip(field.Name));
		}

		var level = Kit.Obj("Level");
		lc.SpriteRounds = Kit.Obj("SpriteRounds", level);
		lc.TreeObjs = Kit.Obj("TreeObjs", level);
		lc.BuildsObjs = Kit.Obj("BuildsObjs", level);
		lc.TasksContainer = Kit.Obj("Tasks", level);
		lc.HeroChangerContainer = Kit.Obj("HeroChangers", level);
		lc.SignContainer = Kit.Obj("Signs", level);
		// The stop container is not stored on the controller; it is only handed to
		// BuildTaskController, which adds the beetle's stop to it.
		var stops = Kit.Obj("StopPoints", level);

		var camera = Kit.Obj("LevelCamera");
		camera.transform.localPosition = new Vector3(0f, 30f, 0f);
		// ExtraShow reports the camera's point as its position shifted by -30 on x; the start
		// position gives "(-30, 0)".
		camera.transform.rotation = Quaternion.Euler(45f, -93.476f, 0f);
		lc.CameraLogic = Kit.Add<LevelCameraLogic>(camera);

		lc.Bubble1 = Bubble("Bubble1", level);
		lc.Bubble2 = Bubble("Bubble2", level);

		var exit = Kit.Obj("Exit", level);
		// Only a starting spot: LevelObjectsLayout later moves the exit to (-80, -52).
		exit.transform.localPosition = new Vector3(-44f, -1.5f, -66f);
		Kit.Add<Collider>(exit).isTrigger = true;
		lc.ExitLogic = Kit.Add<ExitLogic>(exit);
		lc.ExitLogic.Anim = Kit.Add<Animator>(exit);
		// The exit holds a reference back to the controller that owns it.
		lc.ExitLogic.Controller = lc;

		#region Stop points and task dots around Rich (-30, -82) and Jack (12, -120)

		// Rich's block (rows x, columns y); Rich starts between A and C, L lies behind the stone (Door1) above B.
		//   x \ y  -98  -90  -82  -74  -66
		//   -44          L
		//   -36          B         F
		//   -30          A   Rich  C    M
		//   -22     G    D         E    K
		//   -16                    H
		//   -14          N
		Stop(stops, -30, -90, true, true, true, false);             // A
		// Flags run up, right, down, left. B opens only Down, back to A; Door1 opens the way Up
		// from B to L. B is kept and passed on as Door1's checkpoint.
		var b = Stop(stops, -36, -90, false, false, true, false);   // B
		Stop(stops, -44, -90, false, false, true, false);          // L
		// C is a crossing with all four exits open, like D and E.
		Stop(stops, -30, -74, true, true, true, true);              // C
		Stop(stops, -36, -74, false, false, true, false);           // F
		// M opens only Left, back to C; the Rich hero changer sits on the same spot.
		Stop(stops, -30, -66, false, false, false, true);           // M
		Stop(stops, -22, -90, true, true, true, true);              // D
		// N and H are dead ends that open only Up, back to D and to E.
		Stop(stops, -14, -90, true, false, false, false);           // N
		Stop(stops, -22, -98, false, true, false, false);           // G
		Stop(stops, -22, -74, true, true, true, true);              // E
		Stop(stops, -16, -74, true, false, false, false);           // H
		Stop(stops, -22, -66, false, false, false, true);           // K
		// Jack's corner.
		Stop(stops, 12, -120, false, false, true, false);
		// From (20, -120), Up (-x) leads to (12, -120), Right (+y) to (20, -112) and Left (-y) to
		// (20, -128). Each of those three opens only the way back.
		Stop(stops, 20, -120, true, true, false, true);
		Stop(stops, 20, -128, false, true, false, false);
		Stop(stops, 20, -112, false, false, false, true);

		var tasks = lc.TasksContainer;
		// Only the dot on Rich's start reacts while the hero is moving, and it has no look
		// direction.
		TaskDot(tasks, TasksDTO.World1Task16BoatFinder, -30, -82, true, HeroLookDirectionOnDialog.None);
		// The other dots sit on dead ends of the table and face the given side; task 6 at B faces
		// Up, toward the stone and L.
		TaskDot(tasks, TasksDTO.World1Task6SignTask, -36, -90, false, HeroLookDirectionOnDialog.Up);
		TaskDot(tasks, TasksDTO.World1Task7TheFish, -36, -74, false, HeroLookDirectionOnDialog.Up);
		TaskDot(tasks, TasksDTO.World1Task4MillerMissingRecommend, -22, -98, false, HeroLookDirectionOnDialog.Left);
		TaskDot(tasks, TasksDTO.World1Task3BoatMissing, -16, -74, false, HeroLookDirectionOnDialog.Down);
		TaskDot(tasks, TasksDTO.World1Task1MiraleMeeting, -22, -66, false, HeroLookDirectionOnDialog.Right);
		TaskDot(tasks, TasksDTO.World1Task23Mayor, -14, -90, false, HeroLookDirectionOnDialog.Down);
		TaskDot(tasks, TasksDTO.World1Task29VeteranToMayorRecommend, -44, -90, false, HeroLookDirectionOnDialog.Up);
		TaskDot(tasks, TasksDTO.World1Task2HillmanBlockedWay, 20, -112, false, HeroLookDirectionOnDialog.Right);

		// Arguments after the position are active, up, right, down, left. Each changer opens only
		// the exit its stop point has: Left at M, Right at (20, -128).
		Changer(lc.HeroChangerContainer, "HeroChangerRich", -30, -66, true, false, false, false, true);
		Changer(lc.HeroChangerContainer, "HeroChangerJack", 20, -128, true, false, true, false, false);

		#endregion

		// Runs after the stop points exist, because it needs stop B and the stop container.
		BuildTaskController(lc, level, stops, b);

		var canvas = Kit.Obj("Canvas");
		lc.LoadingImg = Kit.Loading(canvas);
		lc.DebugText = Kit.Text("DebugText", canvas);
		lc.Darker = Kit.Add<DarkerUI>(Kit.Obj("Darker", canvas));
		lc.Darker.Anim = Kit.Add<Animator>(lc.Darker.gameObject);
		Kit.Button("PauseBtn", canvas, lc.ShowPausePanel);
		Kit.Button("ControlsBtn", canvas, lc.ShowControlTypePanel);

		// PanelAction is built before the other panels, and its Tasks, HeroChanger, quest and
		// inventory panels hang directly under the canvas.
		lc.PanelAction = BuildPanelAction(canvas);
		BuildPanels(lc, canvas);

		// Set with "=" here; LevelObjectsLayout then adds its own dump with "+=", so both run,
		// this one first.
		Kit.ExtraShow = sb => ExtraShow(sb, lc);

		// Must come last. The layout reads ExitLogic, TaskController, Door5, Enemies1,
		// ObjectWithItems and the task and sign containers, all of which are set above.
		LevelObjectsLayout.Build(level);
	}

	#region Prefabs

	private static void BuildPrefabs()
	{
		// Both heroes are registered by path before the controller is created.
		Resources.Register("Prefabs/HeroRichPref", HeroPrefab("HeroRichPref"));
		Resources.Register("Prefabs/HeroJackPref", HeroPrefab("HeroJackPref"));

		var item = Kit.Obj("InventItemPref");
		// The picture's SpriteRenderer is on a child "Pic" object, not on the item itself.
		Kit.Add<InventoryItemLogic>(item).Pic = Kit.Add<SpriteRenderer>(Kit.Obj("Pic", item));
		Resources.Register("Prefabs/InventItemPref", Host.MakePrefab(item));

		Resources.Register("Prefabs/Effects/efWizardMagicPref", Host.MakePrefab(Kit.Obj("efWizardMagicPref")));
	}

	private static GameObject HeroPrefab(string name)
	{
		var go = Kit.Obj(name);
		Kit.Add<Collider>(go);
		// Each hero gets a collider, HeroMan and an Animator stored in its Anim field.
		Kit.Add<HeroMan>(go).Anim = Kit.Add<Animator>(go);
		return Host.MakePrefab(go);
	}

	#endregion

	#region Layout pieces

	private static GameObject Place(string name, GameObject parent, float x, float y, float height, int layer)
	{
		var go = Kit.Obj(name, parent);
		go.transform.localPosition = new Vector3(x, height, y);
		go.layer = layer;
		// Every object placed here gets a trigger collider; only height and layer vary.
		Kit.Add<Collider>(go).isTrigger = true;
		return go;
	}

	private static StopLogic Stop(GameObject parent, float x, float y, bool up, bool right, bool down, bool left)
	{
		// The name comes from the coordinates, so Stop(..., -30, -90, ...) makes
		// "StopPoint_-30_-90" at height -1.44 on layer 13.
		var stop = Kit.Add<StopLogic>(Place("StopPoint_" + x + "_" + y, parent, x, y, -1.44f, 13));
		stop.CanMoveUp = up;
		stop.CanMoveRight = right;
		stop.CanMoveDown = down;
		stop.CanMoveLeft = left;
		return stop;
	}

	private static TaskDotLogic TaskDot(GameObject parent, int taskIndex, float x, float y, bool reactInMove, HeroLookDirectionOnDialog look)
	{
		// Named by task index, so two dots for one task would share a name.
		var go = Place("TaskDot_" + taskIndex, parent, x, y, -1.44f, 10);
		var dot = Kit.Add<TaskDotLogic>(go);
		dot.TaskIndexNum = taskIndex;
		dot.CanReactionInHeroMove = reactInMove;
		dot.LookDirection = look;
		dot.Anim = Kit.Add<Animator>(go);
		dot.ArrowModel = Kit.Obj("ArrowModel", go, false);
		dot.ArrowShadow = Kit.Obj("ArrowShadow", go, false);
		return dot;
	}

	private static HeroChangerLogic Changer(GameObject parent, string name, float x, float y, bool active, bool up, bool right, bool down, bool left)
	{
		var go = Place(name, parent, x, y, -1.44f, 12);
		var changer = Kit.Add<HeroChangerLogic>(go);
		changer.Active = active;
		changer.CanMoveUp = up;
		changer.CanMoveRight = right;
		changer.CanMoveDown = down;
		changer.CanMoveLeft = left;
		// The Animator sits on a child "ChangerAnim" and is not stored in any field of the
		// changer.
		Kit.Add<Animator>(Kit.Obj("ChangerAnim", go));
		return changer;
	}

	private static DialogBubbleLogic Bubble(string name, GameObject parent)
	{
		var go = Kit.Obj(name, parent);
		// Both bubbles start 3 units above the level root.
		go.transform.localPosition = new Vector3(0f, 3f, 0f);
		var bubble = Kit.Add<DialogBubbleLogic>(go);
		bubble.Anim = Kit.Add<Animator>(go);
		bubble.BubbleSprite = Kit.Add<SpriteRenderer>(go);
		return bubble;
	}

	// The NPC scripts share the inspector fields LevelContoller2 and Anim.
	private static T Npc<T>(LevelContoller lc, string name, GameObject parent, float x, float y, bool active = true) where T : MonoBehaviour
	{
		// With active false the object is created inactive, but its script and Animator are still
		// added and wired.
		var go = Kit.Obj(name, parent, active);
		go.transform.localPosition = new Vector3(x, -1.5f, y);
		var npc = Kit.Add<T>(go);
		// If T has no public field of that name, GetField returns null and SetValue throws.
		typeof(T).GetField("LevelContoller2").SetValue(npc, lc);
		typeof(T).GetField("Anim").SetValue(npc, Kit.Add<Animator>(go));
		return npc;
	}

	#endregion

	#region TaskLevel1Controller and the objects it drives

	private static void BuildTaskController(LevelContoller lc, GameObject level, GameObject stops, StopLogic stoneStop)
	{
		var tc = Kit.Add<TaskLevel1Controller>(Kit.Obj("TaskController"));
		// LevelObjectsLayout casts this TaskController back to TaskLevel1Controller.
		lc.TaskController = tc;
		tc.PercHeroPic = Kit.Sprite("PercHeroPic");
		tc.PercHeroJackPic = Kit.Sprite("PercHeroJackPic");
		tc.PercNonePic = Kit.Sprite("PercNonePic");
		// Every public Sprite field whose name starts with "PercPic" gets a sprite named after the
		// field.
		foreach (var field in typeof(TaskLevel1Controller).GetFields().Where(f => f.FieldType == typeof(Sprite) && f.Name.StartsWith("PercPic")))
		{
			field.SetValue(tc, Kit.Sprite(field.Name));
		}
		tc.InventoryItemsPics = new List<Sprite>();
		// The bound is inclusive, so the list index equals the item index and holds the sprite
		// "InventoryItem" + index.
		for (int i = 0; i <= ItemsDTO.World1Item16SheepWool; i++)
		{
			tc.InventoryItemsPics.Add(Kit.Sprite("InventoryItem" + i));
		}
		tc.ObjectWithItems = Kit.Obj("Items", level);

		tc.SomeTrash1 = Kit.Obj("SomeTrash1", level);
		tc.SomeTrash1.transform.localPosition = new Vector3(-38f, -1.5f, -90f);

		var doors = Kit.Obj("QuestDoors", level);
		// Makes Door1 to Door11, 2 apart along x: Door1 at (-62, -60), Door11 at (-82, -60). Door1
		// and Door5 are moved later.
		for (int i = 1; i <= 11; i++)
		{
			var door = Kit.Obj("Door" + i, doors);
			door.transform.localPosition = new Vector3(-60f - 2 * i, -1.5f, -60f);
			var anim = Kit.Add<Animator>(door);
			// Doors 1 and 2 get Door2Logic; doors 3 to 11 get Door3Logic.
			if (i <= 2)
			{
				var logic = Kit.Add<Door2Logic>(door);
				logic.Anim = anim;
				// The field is looked up by the door's name, so the controller needs a public
				// field for each of Door1 to Door11 that can hold that logic type.
				typeof(TaskLevel1Controller).GetField(door.name).SetValue(tc, logic);
			}
			else
			{
				var logic = Kit.Add<Door3Logic>(door);
				logic.Anim = anim;
				typeof(TaskLevel1Controller).GetField(door.name).SetValue(tc, logic);
			}
		}
		// The stone on the road is Door1: the wizard's magic opens the way up from the stop point below it.
		tc.Door1.transform.localPosition = new Vector3(-38f, -1.5f, -90f);
		// Door1 stands at (-38, -90), between B (-36) and L (-44), on the spot also given to
		// SomeTrash1. It opens Up from B.
		tc.Door1.CheckpointRef1 = stoneStop;
		tc.Door1.Checkpoint1DirOpen = LevelCheckpointDirection.Up;

		// Changer1 waits for task 28 (ActivateChanger).
		tc.Changer1 = Changer(lc.HeroChangerContainer, "Changer1", 30, -150, false, true, false, true, false);

		for (int i = 1; i <= 7; i++)
		{
			// Seven enemy containers, all created inactive; LevelObjectsLayout puts its two bugs
			// into Enemies1.
			typeof(TaskLevel1Controller).GetField("Enemies" + i).SetValue(tc, Kit.Obj("Enemies" + i, level, false));
		}

		var npcs = Kit.Obj("Npcs", level);
		// Several NPCs share the PercWorld1Perc1Logic script; PercBataSoldier and PercBadFogner
		// start inactive.
		tc.Perc1Logic = Npc<PercWorld1Perc1Logic>(lc, "Perc1Logic", npcs, -22f, -100f);
		tc.Perc2Logic = Npc<PercWizardOdbolLogic>(lc, "Perc2Logic", npcs, -38f, -74f);
		tc.Perc2Logic.AudioMagicDo = Kit.Clip("AudioMagicDo");
		tc.PercBammerLogic = Npc<PercBammerLogic>(lc, "PercBammerLogic", npcs, 22f, -112f);
		tc.PercBataSoldier = Npc<PercWorld1Perc1Logic>(lc, "PercBataSoldier", npcs, 40f, -150f, false);
		tc.PercGamin = Npc<PercWorld1Perc1Logic>(lc, "PercGamin", npcs, -24.55f, -200.85f);
		tc.PercBadFogner = Npc<PercWorld1Perc1Logic>(lc, "PercBadFogner", npcs, 40f, -160f, false);
		tc.PercVeteran = Npc<PercWorld1Perc1Logic>(lc, "PercVeteran", npcs, 20.5f, -152.38f);
		tc.PercValenki = Npc<PercWorld1Perc1Logic>(lc, "PercValenki", npcs, -21.32f, -114.15f);
		// These two are plain inactive objects with no script.
		tc.PercHarbosBata = Kit.Obj("PercHarbosBata", npcs, false);
		tc.FognersForEpisode4 = Kit.Obj("FognersForEpisode4", npcs, false);

		// The first flag starts hidden and the second shown.
		tc.CityHallFlag1 = Kit.Obj("CityHallFlag1", level, false);
		tc.CityHallFlag2 = Kit.Obj("CityHallFlag2", level);

		// The code sign sits on layer 14 at (-16, -66), in a trigger like the stop points.
		var sign = Place("SignForCode", lc.SignContainer, -16f, -66f, -1.44f, 14);
		tc.SignForCode = Kit.Add<SignDotLogic>(sign);
		tc.SignForCode.SpriteRender = Kit.Add<SpriteRenderer>(sign);
		tc.SignForCode.SpriteRu = Kit.Sprite("SignCodeRu");
		tc.SignForCode.SpriteEn = Kit.Sprite("SignCodeEn");
		tc.SignForCode.SpriteForCode = Kit.Sprite("SignForCode");
		// The Animator sits on the inactive child AnimObject, not on the sign itself.
		tc.SignForCode.AnimObject = Kit.Obj("SignAnim", sign, false);
		tc.SignForCode.Anim = Kit.Add<Animator>(tc.SignForCode.AnimObject);

		// The beetle's stop point, far from the start.
		tc.StopLogicNearBug = Stop(stops, 60, -240, true, false, true, false);
	}

	#endregion

	#region UI

	private static ImageButtonUI Caption(string name, GameObject parent, string eng, string rus, bool active)
	{
		var go = Kit.Obj(name, parent, active);
		var caption = Kit.Add<ImageButtonUI>(go);
		// The text first shows the English string; both languages are kept on the caption.
		caption.Caption = Kit.Text(name + "Txt", go, eng);
		caption.TextEng = eng;
		caption.TextRus = rus;
		return caption;
	}

	private static PanelActionUI BuildPanelAction(GameObject canvas)
	{
		var pa = Kit.Add<PanelActionUI>(Kit.Obj("PanelAction", canvas));
		var root = pa.gameObject;

		pa.Timer = Kit.Add<ActionTimeUI>(Kit.Obj("Timer", root));
		pa.Timer.TimeTxt = Kit.Text("TimeTxt", pa.Timer.gameObject);
		pa.Timer.TimeBackTxt = Kit.Text("TimeBackTxt", pa.Timer.gameObject);
		pa.Timer.Anim = Kit.Add<Animator>(pa.Timer.gameObject);
		// Hidden at start, like every caption made with active false.
		pa.Timer.HurryupTxt = Caption("HurryupTxt", pa.Timer.gameObject, "Hurry up!", "Поторопись!", false);

		pa.Arrows = Kit.Add<ActionArrowUI>(Kit.Obj("Arrows", root));
		pa.Arrows.Anim = Kit.Add<Animator>(pa.Arrows.gameObject);

		pa.Money = Kit.Add<ActionMoneyUI>(Kit.Obj("Money", root));
		pa.Money.TimeTxt = Kit.Text("MoneyTxt", pa.Money.gameObject);
		pa.Money.TimeBackTxt = Kit.Text("MoneyBackTxt", pa.Money.gameObject);
		pa.Money.Anim = Kit.Add<Animator>(pa.Money.gameObject);

		pa.Tasks = BuildTasks(canvas);

		// Starts inactive; its single button calls PanelAction's HeroChangingDo.
		pa.HeroChanger = Kit.Add<ActionHeroChangeUI>(Kit.Obj("PanelHeroChanger", canvas, false));
		Kit.ImageButton("HeroChangeBtn", pa.HeroChanger.gameObject, "Change hero", "Сменить героя", pa.HeroChangingDo);

		pa.ActionButtons = Kit.Add<ActionButtonPanelUI>(Kit.Obj("ActionButtons", root));
		var buttons = pa.ActionButtons.gameObject;
		pa.ActionButtons.InventoryBtn = Kit.Button("InventoryBtn", buttons, pa.ShowInventoryDialog).gameObject;
		Kit.Add<Animator>(pa.ActionButtons.InventoryBtn);
		pa.ActionButtons.BigQuestsBtn = Kit.Button("BigQuestsBtn", buttons, pa.ShowBigQuestDialog).gameObject;
		Kit.Add<Animator>(pa.ActionButtons.BigQuestsBtn);
		pa.ActionButtons.AlertMarker = Kit.Image("QuestAlertMarker", buttons, "AlertMarker").gameObject;
		// The quest alert marker starts hidden.
		pa.ActionButtons.AlertMarker.SetActive(false);

		var quests = Kit.Add<ActionBigQuestPlaceUI>(Kit.Obj("PanelQuests", canvas, false));
		pa.BigQuestPlace = quests;
		// Each panel's substrate is created on the canvas, not inside the panel.
		quests.Substrate = Kit.Substrate(canvas);
		quests.TitleBackTxt = Kit.Text("QuestsTitleBackTxt", quests.gameObject);
		quests.TitleTxt = Kit.Text("QuestsTitleTxt", quests.gameObject);
		quests.RowCompleted1 = QuestRow("QuestCompleted1", quests.gameObject);
		quests.RowActive1 = QuestRow("QuestActive1", quests.gameObject);
		quests.RowActive2 = QuestRow("QuestActive2", quests.gameObject);
		quests.RowActive3 = QuestRow("QuestActive3", quests.gameObject);
		quests.RowActive4 = QuestRow("QuestActive4", quests.gameObject);
		quests.RowActive5 = QuestRow("QuestActive5", quests.gameObject);
		Kit.Button("QuestsCloseBtn", quests.gameObject, pa.HideBigQuestDialog);

		var invent = Kit.Add<ActionInventoryPlaceUI>(Kit.Obj("PanelInventory", canvas, false));
		pa.InventoryPlace = invent;
		invent.Substrate = Kit.Substrate(canvas);
		invent.TitleBackTxt = Kit.Text("InventoryTitleBackTxt", invent.gameObject);
		invent.TitleTxt = Kit.Text("InventoryTitleTxt", invent.gameObject);
		invent.CellItemPlacer = Kit.Obj("CellItemPlacer", invent.gameObject);
		// Four cells, Cell1 to Cell4, are kept only as children of CellItemPlacer, each with a
		// picture and a title.
		for (int i = 1; i <= 4; i++)
		{
			var cell = Kit.Add<ActionInventoryItemCellUI>(Kit.Obj("Cell" + i, invent.CellItemPlacer));
			cell.PicImg = Kit.Image("Cell" + i + "Pic", cell.gameObject);
			cell.Title = Kit.Text("Cell" + i + "Title", cell.gameObject);
		}
		Kit.Button("InventoryCloseBtn", invent.gameObject, pa.HideInventoryDialog);

		pa.ExitOpenTxt = Caption("ExitOpenTxt", root, "The exit is open!", "Выход открыт!", false);
		pa.QuestComplTxt = Kit.ImageButton("QuestComplTxt", root, "Quest completed!", "Задача выполнена!", pa.BigQuestCompletedTextHide);
		// ImageButton takes no active flag, so this caption is hidden after creation; clicking it
		// calls BigQuestCompletedTextHide.
		pa.QuestComplTxt.gameObject.SetActive(false);
		pa.PrizeTime5Txt = Caption("PrizeTime5Txt", root, "+5 sec", "+5 сек", false);
		pa.PrizeTime15Txt = Caption("PrizeTime15Txt", root, "+15 sec", "+15 сек", false);
		pa.PrizeTime30Txt = Caption("PrizeTime30Txt", root, "+30 sec", "+30 сек", false);

		// The key images start with the "KeyEmpty" sprite; ExtraShow counts a key as collected
		// when its sprite is KeyCollectedSprite.
		pa.KeyCollectedSprite = Kit.Sprite("KeyCollected");
		pa.Key1Img = KeyImage("Key1Img", root);
		pa.Key2Img = KeyImage("Key2Img", root);
		pa.Key3Img = KeyImage("Key3Img", root);
		return pa;
	}

	private static Image KeyImage(string name, GameObject parent)
	{
		var img = Kit.Image(name, parent, "KeyEmpty");
		Kit.Add<Animator>(img.gameObject);
		return img;
	}

	private static ActionBigQuestRowUI QuestRow(string name, GameObject parent)
	{
		var row = Kit.Add<ActionBigQuestRowUI>(Kit.Obj(name, parent));
		row.TitleTxt = Kit.Text(name + "Txt", row.gameObject);
		return row;
	}

	private static ActionTaskUI BuildTasks(GameObject canvas)
	{
		var tasks = Kit.Add<ActionTaskUI>(Kit.Obj("PanelTask", canvas, false));
		var go = tasks.gameObject;
		tasks.StartActionBtn = Kit.ImageButton("TaskActionBtn", go, "Do", "Сделать", tasks.TaskActonDo);
		// Both the action and dialog buttons call TaskActonDo.
		tasks.StartDialogBtn = Kit.ImageButton("TaskDialogBtn", go, "Talk", "Поговорить", tasks.TaskActonDo);

		var dialog = Kit.Add<ActionTaskDialogUI>(Kit.Obj("PanelTaskDialog", go, false));
		tasks.DialogUI = dialog;
		dialog.Board1 = Board("Board1", dialog.gameObject);
		dialog.Board2 = Board("Board2", dialog.gameObject);
		dialog.NextBtn = Kit.ImageButton("DialogNextBtn", dialog.gameObject, "Next", "Далее", dialog.TaskActonDialogEnd);
		return tasks;
	}

	// The board's clips: "Hide" floats it away (counting the animation until it is hidden),
	// "HideEnd" floats the last one away and ends the dialog, "Show" lets the player interact.
	private static ActionTaskDialogMsgBoardUI Board(string name, GameObject parent)
	{
		var board = Kit.Add<ActionTaskDialogMsgBoardUI>(Kit.Obj(name, parent, false));
		var go = board.gameObject;
		board.PicImg = Kit.Image(name + "Pic", go);
		board.PercName = Kit.Text(name + "Name", go);
		board.Message = Kit.Text(name + "Message", go);
		board.Anim = Kit.Add<Animator>(go);
		board.Anim.AddTriggerEvent("Show", 0.3f, "OnDialogCanInteraction");
		// In each hiding clip the animation count is raised at 0 s, before the 0.3 s handler runs.
		board.Anim.AddTriggerEvent("Hide", 0f, "OnIncreaseAnimationCount");
		board.Anim.AddTriggerEvent("Hide", 0.3f, "DialogHide");
		board.Anim.AddTriggerEvent("HideEnd", 0f, "OnIncreaseAnimationCount");
		board.Anim.AddTriggerEvent("HideEnd", 0.3f, "OnDialogEnd");
		return board;
	}

	private static void BuildPanels(LevelContoller lc, GameObject canvas)
	{
		var pause = Kit.Add<PanelPauseUI>(Kit.Obj("PanelPause", canvas, false));
		lc.PanelPause = pause;
		pause.Substrate = Kit.Substrate(canvas);
		pause.TitleBackTxt = Kit.Text("PauseTitleBackTxt", pause.gameObject);
		pause.TitleTxt = Kit.Text("PauseTitleTxt", pause.gameObject);
		pause.PlayBtn = Kit.ImageButton("PauseContinueBtn", pause.gameObject, "Continue", "Продолжить", pause.OnContinue);
		pause.RestartBtn = Kit.ImageButton("PauseRestartBtn", pause.gameObject, "Restart", "Заново", pause.OnRestart);
		pause.ExitBtn = Kit.ImageButton("PauseExitBtn", pause.gameObject, "Menu", "Меню", pause.OnExit);

		var lose = Kit.Add<PanelLoseUI>(Kit.Obj("PanelLose", canvas, false));
		lc.PanelLose = lose;
		lose.Substrate = Kit.Substrate(canvas);
		lose.TitleBackTxt = Kit.Text("LoseTitleBackTxt", lose.gameObject);
		lose.TitleTxt = Kit.Text("LoseTitleTxt", lose.gameObject);
		lose.DescBackTxt = Kit.Text("LoseDescBackTxt", lose.gameObject);
		lose.DescTxt = Kit.Text("LoseDescTxt", lose.gameObject);
		lose.RestartBtn = Kit.ImageButton("LoseRestartBtn", lose.gameObject, "Restart", "Заново", lose.OnRestart);
		lose.ExitBtn = Kit.ImageButton("LoseExitBtn", lose.gameObject, "Menu", "Меню", lose.OnExit);

		var win = Kit.Add<PanelWinUI>(Kit.Obj("PanelWin", canvas, false));
		lc.PanelWin = win;
		win.Substrate = Kit.Substrate(canvas);
		win.TitleBackTxt = Kit.Text("WinTitleBackTxt", win.gameObject);
		win.TitleTxt = Kit.Text("WinTitleTxt", win.gameObject);
		win.NextBtn = Kit.ImageButton("WinNextBtn", win.gameObject, "Next", "Далее", win.NextToWin);

		var tutorial = Kit.Add<PanelTutorialUI>(Kit.Obj("PanelTutorial", canvas, false));
		lc.PanelTutorial = tutorial;
		tutorial.TitleBackTxt = Kit.Text("TutorialBackTxt", tutorial.gameObject);
		tutorial.TitleTxt = Kit.Text("TutorialTxt", tutorial.gameObject);
		// The tutorial panel has no substrate; its Ok button calls the controller's
		// HideTutorialPanel.
		tutorial.NextBtn = Kit.ImageButton("TutorialNextBtn", tutorial.gameObject, "Ok", "Ок", lc.HideTutorialPanel);

		var intro = Kit.Add<PanelIntroUI>(Kit.Obj("PanelIntro", canvas, false));
		lc.PanelIntro = intro;
		intro.Substrate = Kit.Substrate(canvas);
		intro.TitleBackTxt = Kit.Text("IntroTitleBackTxt", intro.gameObject);
		intro.TitleTxt = Kit.Text("IntroTitleTxt", intro.gameObject);
		intro.DescBackTxt = Kit.Text("IntroDescBackTxt", intro.gameObject);
		intro.DescTxt = Kit.Text("IntroDescTxt", intro.gameObject);

		var controls = Kit.Add<PanelControlTypeUI>(Kit.Obj("PanelControls", canvas, false));
		lc.PanelControls = controls;
		controls.Substrate = Kit.Substrate(canvas);
		controls.TitleBackTxt = Kit.Text("ControlsTitleBackTxt", controls.gameObject);
		controls.TitleTxt = Kit.Text("ControlsTitleTxt", controls.gameObject);
		controls.Desc1Txt = Kit.Text("ControlsDesc1Txt", controls.gameObject);
		// Two toggles, each calling its own setter on the panel.
		controls.Check1Btn = Kit.Toggle("ControlDynamicBtn", controls.gameObject, "Dynamic", "Динамичное", controls.SetCheck1On);
		controls.Desc2Txt = Kit.Text("ControlsDesc2Txt", controls.gameObject);
		controls.Check2Btn = Kit.Toggle("ControlStopperBtn", controls.gameObject, "Manual", "Ручное", controls.SetCheck2On);
		Kit.Button("ControlsCloseBtn", controls.gameObject, controls.ClosePanel);
	}

	#endregion

	#region show

	private static string At(Vector3 pos)
	{
		// Keeps only x and z, at most one decimal, in the current culture; (20.5, -1.5, -152.38)
		// gives "(20.5, -152.4)".
		return "(" + pos.x.ToString("0.#") + ", " + pos.z.ToString("0.#") + ")";
	}

	private static void ExtraShow(StringBuilder sb, LevelContoller lc)
	{
		var heroType = lc.GetCurrentHeroType();
		// Takes the first scene object whose HeroMan matches the current hero type; when none has
		// spawned yet, the hero line is left out.
		var hero = Host.SceneObjects.Select(go => go.GetComponent<HeroMan>()).FirstOrDefault(h => h != null && h.HeroNum == heroType);
		if (hero != null)
		{
			// Hero1 prints as Rich and any other type as Jack. A hero counts as standing when
			// InStanding is set or its direction is Idle.
			sb.AppendLine("hero " + (heroType == UserStateData.HeroTypes.Hero1 ? "Rich" : "Jack") + " at " + At(hero.transform.localPosition)
				+ (hero.InStanding || hero.MoveDirection == HeroMoveDirection.Idle ? " standing" : " running " + hero.MoveDirection)
				+ "; camera over " + At(lc.CameraLogic.transform.localPosition - new Vector3(30f, 0f, 0f)));
		}
		var pa = lc.PanelAction;
		var tc = lc.GetTaskController();
		// The time is shown only while the timer runs.
		sb.AppendLine("money " + RenlatiaLife.UserState.TotalMoney + (lc.TimerIsGoing() ? "; time " + pa.Timer.TimeTxt.text : "; no timer")
			+ "; keys " + new[] { pa.Key1Img, pa.Key2Img, pa.Key3Img }.Count(k => k.sprite == pa.KeyCollectedSprite) + "/3");
		var questNums = new List<short>();
		RenlatiaLife.UserQuests.GetShowedNums(questNums);
		// A negative number means nothing is reported as completed, and no suffix is added.
		var completed = RenlatiaLife.UserQuests.GetLastCompletedNum();
		sb.AppendLine("quests: " + (questNums.Count == 0 ? "none" : string.Join("; ", questNums.Select(q => lc.GetTaskBigQuestController().GetBigQuestData(q))))
			+ (completed >= 0 ? " | last completed: " + lc.GetTaskBigQuestController().GetBigQuestData(completed) : ""));
		// Entries with a negative ItemIndex are skipped; the rest print by title.
		var items = RenlatiaLife.UserState.GetInventory(tc.WorldNum(), heroType).Where(i => i.ItemIndex >= 0).Select(i => tc.GetInventoryItemTitle(i.ItemIndex)).ToList();
		sb.AppendLine("inventory: " + (items.Count == 0 ? "empty" : string.Join(", ", items)));
		var level = (TaskLevel1Controller)tc;
		// Both door script types are read through reflection, with the field looked up by name and
		// IsOpen read as a property, then cast to bool.
		var openDoors = Enumerable.Range(1, 11).Select(i => (MonoBehaviour)typeof(TaskLevel1Controller).GetField("Door" + i).GetValue(level))
			.Where(d => (bool)d.GetType().GetProperty("IsOpen").GetValue(d));
		// When no door is open, this prints "none".
		sb.AppendLine("quest doors open: " + string.Join(", ", openDoors.Select(d => d.name).DefaultIfEmpty("none")));
		// Lists active Animators under the NPCs' parent, so NPCs that start inactive stay out of
		// the list until they are shown.
		var npcs = level.Perc1Logic.transform.parent.gameObject.GetComponentsInChildren<Animator>(false).Select(a => a.name + " " + At(a.transform.localPosition));
		sb.AppendLine("npcs: " + string.Join(", ", npcs));
		// Includes inactive dots, then keeps those whose Active is set. A dot whose arrow model is
		// shown gets a "!" after its position.
		var dots = lc.TasksContainer.GetComponentsInChildren<TaskDotLogic>(true).Where(d => d.Active)
			.Select(d => d.TaskIndexNum + " " + At(d.transform.localPosition) + (d.ArrowModel.activeSelf ? "!" : ""));
		sb.AppendLine("task dots: " + string.Join(", ", dots));
	}

	#endregion
}
