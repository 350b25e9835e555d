// The level's own objects (enemies, traps, doors, keys, exit...) placed in the player's level.
using System.Linq;
using System.Text;
using UnityEngine;
using Stores;

// The objects lie north of Rich's start (map (x, y) = world (x, ?, y); Up = -x, Right = +y, Down = +x, Left = -y).
// A stop point on Rich's start adds the Up exit to Left/Right; Up runs to Z1, which stops the hero (Up closed).
// Corridors CL (row -50 left of Z1) and CR (row -50 right of Z1) pass their side arms straight; an arm is entered
// by giving its direction in advance (the first open exit that way), a corridor end stops the hero:
//   Up, Right+Down: trap bay (K1; Right/Left runs over the hlop trap)   Up, Right+Up: static fire
//   Up, Right: ZR; then Up+Left: jumper (Up; its landing's button turns it Down onto CR), Up+Right: task 22 dot,
//     Up: ZRU, then Left: the exit, Right: through quest door Door5 (task 22 opens it) to +30
//   Up, Left+Up: enemy        Up, Left+Down: enemy that Rich bows out
//   Up, Left: ZL; then Up+Right: swamp golem, Up+Left: rolling stones, Up: ZLU (Right: timed door, +15 behind it);
//     from ZLU Down+Left: tutorial point and the ground button opening that door; going down to ZL closes it again
// Keys: on the way up to Z1, on CR, on the arm to task 22; the item (5, the pen key, that task 22 asks for) lies on CR.
// Uses the level scene's objects: the exit (moved here), Door5 (placed here), Enemies1 (episode 1's enemies),
// and the Tasks, Signs and Items containers.
public static class LevelObjectsLayout
{
	public static void Build(GameObject levelRoot)
	{
		var lc = GameObject.FindGameObjectWithTag("LevelController").GetComponent<LevelContoller>();
		var tc = (TaskLevel1Controller)lc.TaskController;
		var root = Kit.Obj("LevelObjects", levelRoot);
		var stops = Kit.Obj("ObjectStops", root);

		// RollstoneStarterLogic loads the stone prefab and rolls its stones inside the object named "Enemies".
		BuildRollstonePrefab();
		Kit.Obj("Enemies", root);

		Stop(stops, -30, -82, true, true, false, true);
		Stop(stops, -50, -82, false, true, true, true);
		Pickup<GoldKeyLogic>("GoldKey1", root, -44, -82);
		Pickup<PrizeTimeLogic>("PrizeTime5", root, -40, -82).AddTime = PrizeTimes.Second5;
		Pickup<MoneyLogic>("Coin", root, -36, -82);
		var cow = Kit.Add<AnimalLogic>(Decor("AnimalCow", root, -34, -78));
		cow.Anim = Kit.Add<Animator>(cow.gameObject);
		var fiend = Kit.Add<FiendLogic>(Decor("Fiend", root, -34, -86));
		fiend.Anim = Kit.Add<Animator>(fiend.gameObject);

		var sign = Kit.Add<SignDotLogic>(Place("SignDot", lc.SignContainer, -50, -82));
		sign.SignIndexNum = 1;
		sign.SpriteRender = Kit.Add<SpriteRenderer>(sign.gameObject);
		sign.SpriteRu = Kit.Sprite("SignRu");
		sign.SpriteEn = Kit.Sprite("SignEn");
		sign.SpriteForCode = Kit.Sprite("SignForCode");
		sign.AnimObject = Kit.Obj("SignBlock", sign.gameObject, false);
		Kit.Add<SignBlockLogic>(sign.AnimObject);
		sign.Anim = Kit.Add<Animator>(sign.AnimObject);
		sign.Anim.AddTriggerEvent("Hide", 0.5f, "SignBlockHide");

		#region CR: trap bay, fire, the item, jumper, task 22, the exit and Door5

		Stop(stops, -50, -70, false, true, true, true);
		Stop(stops, -40, -70, true, true, false, false);
		Stop(stops, -40, -62, false, false, false, true);
		var trap = Pickup<TrapHlopLogic>("TrapHlop", root, -40, -66);
		trap.TimeStartOffset = 0.5f;
		trap.TimeToHlop = 1.5f;
		Pickup<GoldKeyLogic>("GoldKey2", root, -50, -64);
		Stop(stops, -50, -58, true, true, false, true);
		Pickup<StaticFireLogic>("StaticFire", root, -55, -58);
		Stop(stops, -60, -58, false, false, true, false);
		var item = Pickup<ItemLogic>("ItemPenKey", tc.ObjectWithItems, -50, -53);
		item.ItemIndex = ItemsDTO.World1Item5PenForSheepKey;
		item.CubeObject = Kit.Obj("Cube", item.gameObject);
		item.QuadObject = Kit.Obj("Quad", item.gameObject);
		Stop(stops, -50, -48, false, true, false, true);
		Stop(stops, -50, -42, true, false, false, true);

		Stop(stops, -60, -42, true, false, true, true);
		var jumper = Pickup<JumperLogic>("Jumper", root, -60, -48);
		jumper.JumpDir = HeroMoveDirection.Up;
		Stop(stops, -70, -48, false, true, false, false);
		var jumpButton = Pickup<ButtonJumpLogic>("ButtonJump", root, -70, -48);
		jumpButton.Jumper1 = jumper;
		jumpButton.Jumper1Dir = HeroMoveDirection.Down;

		Stop(stops, -70, -42, true, true, true, true);
		Pickup<GoldKeyLogic>("GoldKey3", root, -70, -38);
		Stop(stops, -70, -34, false, false, false, true);
		TaskDot(lc.TasksContainer, TasksDTO.World1Task22CathyConversation, -70, -34);

		var zru = Stop(stops, -80, -42, false, false, true, true);
		Stop(stops, -80, -52, false, true, false, false);
		lc.ExitLogic.transform.localPosition = new Vector3(-80f, -1.5f, -52f);
		var behindDoor5 = Stop(stops, -80, -32, false, false, false, false);
		Pickup<PrizeTimeLogic>("PrizeTime30", root, -80, -34).AddTime = PrizeTimes.Second30;
		tc.Door5.transform.localPosition = new Vector3(-80f, -1.5f, -37f);
		tc.Door5.CheckpointRef1 = zru;
		tc.Door5.Checkpoint1DirOpen = LevelCheckpointDirection.Right;
		tc.Door5.CheckpointRef2 = behindDoor5;
		tc.Door5.Checkpoint2DirOpen = LevelCheckpointDirection.Left;

		#endregion

		#region CL: enemies, golem, rolling stones, ground buttons and the timed door

		Stop(stops, -50, -94, true, true, false, true);
		Stop(stops, -54, -94, true, false, true, false);
		Stop(stops, -62, -94, false, false, true, false);
		Enemy("Bug", tc.Enemies1, -58, -94, HeroMoveDirection.Up, HeroMoveDirection.Down);

		Stop(stops, -50, -106, false, true, true, true);
		Stop(stops, -46, -106, true, false, true, false);
		Stop(stops, -38, -106, true, false, false, false);
		var bowBug = Enemy("BowBug", tc.Enemies1, -42, -106, HeroMoveDirection.Down, HeroMoveDirection.Up);
		bowBug.IsLoser = true;
		bowBug.HeroForBow = UserStateData.HeroTypes.Hero1;

		Stop(stops, -50, -122, true, true, false, false);
		Stop(stops, -60, -122, true, true, true, true);

		Stop(stops, -60, -112, false, false, false, true);
		var golemRoot = Kit.Obj("SwampGolem", root);
		golemRoot.transform.localPosition = new Vector3(-70f, -1.5f, -112f);
		var golem = Kit.Add<SwampGolemLogic>(golemRoot);
		golem.Anim = Kit.Add<Animator>(golemRoot);
		golem.GolemDirection = new Vector2(1f, 0f);
		golem.GolemObject = Kit.Obj("GolemBody", golemRoot);
		golem.GolemObject.transform.localPosition = Vector3.zero;
		Kit.Add<Collider>(golem.GolemObject).size = new Vector3(1.2f, 4f, 1.2f);
		Kit.Add<SwampGolemObjectLogic>(golem.GolemObject);
		Pickup<SwampGolemTriggerLogic>("GolemStartTrigger", root, -60, -117).GolemObject = golem;
		Pickup<SwampGolemTriggerLogic>("GolemStopTrigger", root, -52, -112).GolemObject = golem;

		Stop(stops, -60, -132, false, true, false, false);
		var starter = Pickup<RollstoneStarterLogic>("RollstoneStarter", root, -48, -132);
		starter.RollDir = HeroMoveDirection.Up;
		starter.TimeStart = 3f;
		Pickup<RollstoneStarterLogic>("RollstoneStopper", root, -66, -132);

		Stop(stops, -70, -122, true, false, true, true);
		var doorStop = Stop(stops, -80, -122, false, false, true, false);
		Stop(stops, -80, -112, false, false, false, true);
		Pickup<PrizeTimeLogic>("PrizeTime15", root, -80, -116).AddTime = PrizeTimes.Second15;
		var door = Kit.Add<DoorLogic>(Kit.Obj("GroundDoor", root));
		door.transform.localPosition = new Vector3(-80f, -1.5f, -118f);
		door.Anim = Kit.Add<Animator>(door.gameObject);
		door.CheckpointRef1 = doorStop;
		door.Checkpoint1DirOpen = LevelCheckpointDirection.Right;

		Pickup<TutorialPointLogic>("TutorialPoint", root, -70, -124).TutorialNum = 3;
		var opener = Pickup<GroundButtonLogic>("GroundButton", root, -70, -126);
		opener.Door1Ref = door;
		opener.Door1Times = 6f;
		Stop(stops, -70, -130, false, true, false, false);
		var closer = Pickup<GroundButtonLogic>("GroundButtonClose", root, -55, -122);
		closer.Door1Ref = door;
		closer.Door1OnClose = true;

		#endregion

		Kit.ExtraShow += sb => Show(sb, tc, door, jumper, sign, golem, new[] { cow.Anim, fiend.Anim });
	}

	#region Pieces

	private static GameObject Place(string name, GameObject parent, float x, float y, int layer = 0, bool trigger = true)
	{
		var go = Kit.Obj(name, parent);
		go.transform.localPosition = new Vector3(x, -1.5f, y);
		go.layer = layer;
		Kit.Add<Collider>(go).isTrigger = trigger;
		return go;
	}

	private static StopLogic Stop(GameObject parent, float x, float y, bool up, bool right, bool down, bool left)
	{
		var go = Place("StopPoint_" + x + "_" + y, parent, x, y, 13);
		go.transform.localPosition = new Vector3(x, -1.44f, y);
		var stop = Kit.Add<StopLogic>(go);
		stop.CanMoveUp = up;
		stop.CanMoveRight = right;
		stop.CanMoveDown = down;
		stop.CanMoveLeft = left;
		return stop;
	}

	// A trigger object whose script plays its Animator (when the script has the inspector field Anim).
	private static T Pickup<T>(string name, GameObject parent, float x, float y) where T : MonoBehaviour
	{
		var go = Place(name, parent, x, y);
		var logic = Kit.Add<T>(go);
		var anim = typeof(T).GetField("Anim");
		if (anim != null)
		{
			anim.SetValue(logic, Kit.Add<Animator>(go));
		}
		return logic;
	}

	// A model without a collider.
	private static GameObject Decor(string name, GameObject parent, float x, float y)
	{
		var go = Kit.Obj(name, parent);
		go.transform.localPosition = new Vector3(x, -1.5f, y);
		return go;
	}

	private static EnemyRunLogic Enemy(string name, GameObject parent, float x, float y, params HeroMoveDirection[] directions)
	{
		var enemy = Kit.Add<EnemyRunLogic>(Place(name, parent, x, y, 11, false));
		enemy.Anim = Kit.Add<Animator>(enemy.gameObject);
		enemy.Directions = directions;
		return enemy;
	}

	private static void TaskDot(GameObject parent, int taskIndex, float x, float y)
	{
		var go = Place("TaskDot_" + taskIndex, parent, x, y, 10);
		go.transform.localPosition = new Vector3(x, -1.44f, y);
		var dot = Kit.Add<TaskDotLogic>(go);
		dot.TaskIndexNum = taskIndex;
		dot.Anim = Kit.Add<Animator>(go);
		dot.ArrowModel = Kit.Obj("ArrowModel", go, false);
		dot.ArrowShadow = Kit.Obj("ArrowShadow", go, false);
	}

	private static void BuildRollstonePrefab()
	{
		var stone = Kit.Obj("rollstonePref");
		Kit.Add<Collider>(stone).size = new Vector3(1.2f, 4f, 1.2f);
		var logic = Kit.Add<RollstoneLogic>(stone);
		logic.RotObject = Kit.Obj("Rot", stone);
		logic.ShadowObject = Kit.Obj("Shadow", stone);
		logic.Particles = Kit.Add<ParticleSystem>(Kit.Obj("Particles", stone));
		Resources.Register("Prefabs/Traps/rollstonePref", Host.MakePrefab(stone));
	}

	#endregion

	#region show

	private static string At(Transform t)
	{
		return "(" + t.position.x.ToString("0.#") + ", " + t.position.z.ToString("0.#") + ")";
	}

	private static T[] All<T>() where T : Component
	{
		return Host.SceneObjects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<T>()).Where(c => c != null).ToArray();
	}

	private static string Pose(Animator anim, params string[] names)
	{
		return names.FirstOrDefault(anim.GetBool) ?? "-";
	}

	private static void Show(StringBuilder sb, TaskLevel1Controller tc, DoorLogic door, JumperLogic jumper, SignDotLogic sign, SwampGolemLogic golem, Animator[] animals)
	{
		var exit = tc.GetLevelContoller().ExitLogic;
		sb.AppendLine("exit " + (exit.Anim.LastTrigger == "Active" ? "open" : "closed") + "; door " + door.name + (door.IsOpen ? " open" : " closed")
			+ "; jumper " + jumper.JumpDir + "; sign " + (sign.AnimObject.activeSelf ? (sign.Anim.GetBool("Hide") ? "hiding" : "shown") : "hidden"));
		sb.AppendLine("enemies: " + string.Join(", ", All<EnemyRunLogic>().Select(e => e.name + " " + At(e.transform)
			+ (Pose(e.Anim, "Die1", "Die2", "Die3") != "-" ? " bowed out" : ""))));
		sb.AppendLine("traps: golem " + At(golem.GolemObject.transform) + (golem.Anim.GetBool("Move") ? " walking" : "")
			+ "; stones: " + string.Join(", ", All<RollstoneLogic>().Select(r => At(r.transform))));
		var pickups = All<GoldKeyLogic>().Select(k => new { k.name, k.Anim }).Concat(All<PrizeTimeLogic>().Select(p => new { p.name, p.Anim }))
			.Concat(All<MoneyLogic>().Select(m => new { m.name, m.Anim })).Concat(All<ItemLogic>().Select(i => new { i.name, i.Anim })).ToArray();
		sb.AppendLine("to pick up: " + string.Join(", ", pickups.Where(p => p.Anim.LastTrigger == null).Select(p => p.name)));
		sb.AppendLine("floating: " + string.Join(", ", pickups.Where(p => p.Anim.LastTrigger == "Float").Select(p => p.name)));
		sb.AppendLine("poses: Perc1Logic " + Pose(tc.Perc1Logic.Anim, "Talking", "Idle") + ", Perc2Logic " + Pose(tc.Perc2Logic.Anim, "Standing", "TryWizard", "DoMagic")
			+ ", PercBammerLogic " + Pose(tc.PercBammerLogic.Anim, "Standing", "Sitting", "Backing")
			+ "; animals " + string.Join(", ", animals.Select(a => a.name + (a.enabled ? " moving" : " still"))));
	}

	#endregion
}
