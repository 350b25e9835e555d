/*
 * Builds the level builder in a fresh scene: the builder object, six placer containers and a
 * marker under one "Level" root, GUI styles, button textures, and one prefab for each piece it can
 * place. Pieces that carry gameplay logic go through Piece, which leaves that logic disabled, and
 * each gets an Animator. Every builder action is then wired to a UI button named after the method.
 * Kit.ExtraShow is set, replacing any earlier handler, to a text dump of the marker and the pieces
 * placed so far.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

// The level builder as its scene holds it: ObjectBuilderScript with its marker, placers and piece prefabs.
// The builder is an editing tool with no level controller: the pieces' level scripts, which look for it, are disabled in the prefabs.
public static class BuilderScene
{
	public static void Build()
	{
		// Called before any Kit.Obj, so every object below belongs to the scene it begins.
		Kit.BeginScene();

		var level = Kit.Obj("Level");
		var b = Kit.Add<ObjectBuilderScript>(Kit.Obj("ObjectBuilder"));
		b.PlacerLobs = Kit.Obj("PlacerLobs", level);
		b.PlacerSpriteLobs = Kit.Obj("PlacerSpriteLobs", level);
		b.PlacerStops = Kit.Obj("PlacerStops", level);
		b.PlacerDoors = Kit.Obj("PlacerDoors", level);
		b.PlacerButtons = Kit.Obj("PlacerButtons", level);
		b.PlacerObstacles = Kit.Obj("PlacerObstacles", level);
		b.Marker = Kit.Add<MarkerPointer>(Kit.Obj("Marker", level));

		b.BtnStyle = new GUIStyle();
		b.BtnLobStyle = new GUIStyle();
		b.EditorTitleStyle = new GUIStyle();
		// The sixteen lob textures are listed in the same order as the sixteen lob actions wired
		// to buttons below, as are the two trap and four interaction textures.
		b.BtnLobsTextures = Textures("BtnLobDirectHor", "BtnLobDirectVert", "BtnLobFour", "BtnLobNone", "BtnLobRightDown", "BtnLobUpRight",
			"BtnLobUpLeft", "BtnLobLeftDown", "BtnLobCrossUp", "BtnLobCrossRight", "BtnLobCrossDown", "BtnLobCrossLeft",
			"BtnLobStopUp", "BtnLobStopRight", "BtnLobStopDown", "BtnLobStopLeft");
		b.BtnTrapsTextures = Textures("BtnJumper", "BtnThorns");
		b.BtnInterTextures = Textures("BtnDoorButton", "BtnJumperButton", "BtnDoorVert", "BtnDoorHor");

		b.SpriteLobDirectPref = Prefab("SpriteLobDirect");
		b.SpriteLobTurnPref = Prefab("SpriteLobTurn");
		b.SpriteLobCrossPref = Prefab("SpriteLobCross");
		b.SpriteLobStopPref = Prefab("SpriteLobStop");
		b.SpriteLobFourPref = Prefab("SpriteLobFour");
		b.SpriteLobNonePref = Prefab("SpriteLobNone");
		b.LobDirectPref = Prefab("LobDirect");
		b.LobTurnPref = Prefab("LobTurn");
		b.LobCrossPref = Prefab("LobCross");
		b.LobStopPref = Prefab("LobStop");
		b.LobFourPref = Prefab("LobFour");
		b.LobNonePref = Prefab("LobNone");

		// The stop point's StopLogic is added directly and stays enabled; ShowPieces later reads
		// its exit flags.
		var stop = Kit.Obj("StopPoint");
		Kit.Add<StopLogic>(stop);
		b.StopPref = Host.MakePrefab(stop);

		var jumper = Kit.Obj("Jumper");
		// Piece disables JumperLogic first; the Animator is added afterwards and stored in its
		// Anim field.
		var jumperLogic = Piece<JumperLogic>(jumper);
		jumperLogic.Anim = Kit.Add<Animator>(jumper);
		b.JumperPref = Host.MakePrefab(jumper);

		var thorns = Kit.Obj("Thorns");
		Piece<TrapHlopLogic>(thorns).Anim = Kit.Add<Animator>(thorns);
		b.ThornsPref = Host.MakePrefab(thorns);

		var btnDoor = Kit.Obj("BtnDoor");
		Piece<GroundButtonLogic>(btnDoor).Anim = Kit.Add<Animator>(btnDoor);
		b.BtnDoorPref = Host.MakePrefab(btnDoor);

		var btnJumper = Kit.Obj("BtnJumper");
		Piece<ButtonJumpLogic>(btnJumper).Anim = Kit.Add<Animator>(btnJumper);
		b.BtnJumperPref = Host.MakePrefab(btnJumper);

		var door = Kit.Obj("Door");
		Piece<DoorLogic>(door).Anim = Kit.Add<Animator>(door);
		b.DoorPref = Host.MakePrefab(door);

		var ui = Kit.Obj("Canvas");
		foreach (Action action in new Action[] { b.ChangePositionUp, b.ChangePositionRight, b.ChangePositionDown, b.ChangePositionLeft,
			b.LobDirectHorizontal, b.LobDirectVertical, b.LobFour, b.LobNone, b.LobRightDown, b.LobUpRight, b.LobUpLeft, b.LobLeftDown,
			b.LobCrossUp, b.LobCrossRight, b.LobCrossDown, b.LobCrossLeft, b.LobStopUp, b.LobStopRight, b.LobStopDown, b.LobStopLeft,
			b.PlaceJumper, b.PlaceThorns, b.PlaceDoorButton, b.PlaceJumperButton, b.PlaceDoorVert, b.PlaceDoorHor })
		{
			// The button takes the delegate's method name, so the ChangePositionUp action gets a
			// button named "ChangePositionUp"; 26 buttons in all.
			Kit.Button(action.Method.Name, ui, action);
		}

		// A plain assignment, so any handler set before this call is dropped.
		Kit.ExtraShow = sb => ShowPieces(sb, b);
	}

	private static Texture2D[] Textures(params string[] names)
	{
		// One texture per name, in the same order as the names.
		return Array.ConvertAll(names, n => new Texture2D(n));
	}

	private static GameObject Prefab(string name)
	{
		return Host.MakePrefab(Kit.Obj(name));
	}

	private static T Piece<T>(GameObject go) where T : MonoBehaviour
	{
		// Adds the component and disables it before returning it, so callers can still set fields
		// such as Anim.
		var piece = Kit.Add<T>(go);
		piece.enabled = false;
		return piece;
	}

	private static void ShowPieces(StringBuilder sb, ObjectBuilderScript b)
	{
		// Shows the marker's local position and the builder's grid Position, each number rounded
		// by Num.
		sb.AppendLine("marker " + Pos(b.Marker.transform.localPosition) + " grid (" + Num(b.Position.x) + ", " + Num(b.Position.y) + ")");
		// Only these five placers are listed, in this order; PlacerLobs is not walked. The
		// children of each placer are listed in transform order.
		foreach (var placer in new[] { b.PlacerSpriteLobs, b.PlacerStops, b.PlacerButtons, b.PlacerObstacles, b.PlacerDoors })
		{
			foreach (Transform piece in placer.transform)
			{
				var line = placer.name + "/" + piece.gameObject.name + " " + Pos(piece.localPosition) + " rot " + Pos(piece.localEulerAngles);
				var stop = piece.gameObject.GetComponent<StopLogic>();
				if (stop != null)
				{
					// Open exits are joined in the order up, right, down, left, each with a
					// leading space; a stop open only Up and Left gives " exits up left", one with
					// no exits gives " exits none".
					var exits = (stop.CanMoveUp ? " up" : "") + (stop.CanMoveRight ? " right" : "") + (stop.CanMoveDown ? " down" : "")
						+ (stop.CanMoveLeft ? " left" : "");
					line += " exits" + (exits == "" ? " none" : exits);
				}
				var door = piece.gameObject.GetComponent<DoorLogic>();
				if (door != null)
				{
					// A door with no first reference prints "ref1 none" followed by its opening
					// direction.
					line += " ref1 " + (door.CheckpointRef1 == null ? "none" : door.CheckpointRef1.gameObject.name) + " opens " + door.Checkpoint1DirOpen
						+ ", ref2 " + (door.CheckpointRef2 == null ? "none" : door.CheckpointRef2.gameObject.name) + " opens " + door.Checkpoint2DirOpen;
				}
				sb.AppendLine(line);
			}
		}
	}

	private static string Pos(Vector3 v)
	{
		return "(" + Num(v.x) + ", " + Num(v.y) + ", " + Num(v.z) + ")";
	}

	private static string Num(float f)
	{
		// Rounds to three decimals and always writes a dot as the separator; 1.23456f gives
		// "1.235".
		return Math.Round(f, 3).ToString(CultureInfo.InvariantCulture);
	}
}
