/*
 * Level-editing helper that keeps a grid cursor, Position, moves it in steps of 2 and mirrors it
 * on Marker. It instantiates prefabs at that cursor, at (Position.x, height, Position.y) in the
 * chosen placer's local space. Tile methods add a sprite under PlacerSpriteLobs, and for turn,
 * cross, dead-end and four-way tiles also a stop point under PlacerStops whose CanMove flags list
 * the open sides. Door methods add two stop points beside the door, with every flag false, and
 * link them to its DoorLogic. Two static counters number the placed objects' names.
 */
using UnityEngine;

public class ObjectBuilderScript : MonoBehaviour
{
    /// <summary>
    /// Containers that placed objects are parented to; each placement method picks one by the kind
    /// of object it creates.
    /// </summary>
    [Space]
    public GameObject PlacerLobs;
    public GameObject PlacerSpriteLobs;
    public GameObject PlacerStops;
    public GameObject PlacerDoors;
    public GameObject PlacerButtons;
    public GameObject PlacerObstacles;
    [Space]
    public MarkerPointer Marker;
    /// <summary>
    /// Cursor in the placers' local plane: x becomes local X and y becomes local Z. Only the four
    /// ChangePosition methods change it, and they apply no limits.
    /// </summary>
    public Vector2 Position = new Vector2(0, 0);
    private float _markerTop = -26;
    private float _markerBottom = 20;

    [Space]
    public GUIStyle BtnStyle;
    public GUIStyle BtnLobStyle;
    public GUIStyle EditorTitleStyle;

    public Texture2D[] BtnLobsTextures;
    public Texture2D[] BtnTrapsTextures;
    public Texture2D[] BtnInterTextures;

    /// <summary>
    /// Flat tile graphics created by the Lob methods; each tile kind is one prefab turned to the
    /// needed orientation by its Y angle.
    /// </summary>
    [Space]
    public GameObject SpriteLobDirectPref;
    public GameObject SpriteLobTurnPref;
    public GameObject SpriteLobCrossPref;
    public GameObject SpriteLobStopPref;
    public GameObject SpriteLobFourPref;
    public GameObject SpriteLobNonePref;
    [Space]
    public GameObject StopPref;
    public GameObject LobDirectPref;
    public GameObject LobTurnPref;
    public GameObject LobCrossPref;
    public GameObject LobStopPref;
    public GameObject LobFourPref;
    public GameObject LobNonePref;
    public GameObject JumperPref;
    public GameObject ThornsPref;
    public GameObject BtnDoorPref;
    public GameObject BtnJumperPref;
    public GameObject DoorPref;

    /// <summary>
    /// Static, so numbering runs on across every builder instance and is not reset by any shown
    /// code. The post-increment makes the first stop point StopPoint_0.
    /// </summary>
    private static int _stopPointNum = 0;
    /// <summary>
    /// One sequence shared by jumpers, thorns, both button kinds and doors. For example, placing a
    /// jumper and then thorns gives Jumper_0 and Thorns_1.
    /// </summary>
    private static int _jumpPointNum = 0;

    /// <summary>
    /// Up moves toward negative local X and Down toward positive X, while Right and Left change y
    /// (local Z). Each step is 2 units: from (0,0), Up gives (-2,0) and a following Right gives
    /// (-2,2).
    /// </summary>
    public void ChangePositionUp()
    {
        var x = Position.x - 2;
        Position = new Vector2(x, Position.y);
        // Marker is set after every move so the visible cursor follows Position.
        Marker.SetPosition(Position);
    }

    public void ChangePositionRight()
    {
        var y = Position.y + 2;
        Position = new Vector2(Position.x, y);
        Marker.SetPosition(Position);
    }

    public void ChangePositionDown()
    {
        var x = Position.x + 2;
        Position = new Vector2(x, Position.y);
        Marker.SetPosition(Position);
    }

    public void ChangePositionLeft()
    {
        var y = Position.y - 2;
        Position = new Vector2(Position.x, y);
        Marker.SetPosition(Position);
    }

    /// <summary>
    /// Sprite-only tile, so nothing is added under PlacerStops. SetParent keeps the world rotation
    /// passed to Instantiate because worldPositionStays defaults to true, and localPosition then
    /// puts the tile on the cursor in the placer's own space.
    /// </summary>
    public void LobDirectHorizontal()
    {
        var obj = Instantiate(SpriteLobDirectPref, Vector3.zero, Quaternion.Euler(-90, 90, 0));
        obj.transform.SetParent(PlacerSpriteLobs.transform);
        obj.transform.localPosition = new Vector3(Position.x, 0, Position.y);
    }

    public void LobDirectVertical()
    {
        // AngleAxis(-90, X) is the same rotation as Euler(-90, 0, 0), so this tile differs from
        // the horizontal one only by the 90 degree Y turn.
        var obj = Instantiate(SpriteLobDirectPref, Vector3.zero, Quaternion.AngleAxis(-90, new Vector3(1, 0, 0)));
        obj.transform.SetParent(PlacerSpriteLobs.transform);
        obj.transform.localPosition = new Vector3(Position.x, 0, Position.y);
    }

    /// <summary>
    /// The four-way tile pairs its sprite with a stop point open on all four sides.
    /// </summary>
    public void LobFour()
    {
        var obj1 = Instantiate(SpriteLobFourPref, Vector3.zero, Quaternion.AngleAxis(-90, new Vector3(1, 0, 0)));
        obj1.transform.SetParent(PlacerSpriteLobs.transform);
        obj1.transform.localPosition = new Vector3(Position.x, 0, Position.y);

        // Stop points share the tile's grid cell but sit at local height -1.44, below the sprites
        // at 0.
        var obj = Instantiate(StopPref, Vector3.zero, Quaternion.identity);
        obj.name = "StopPoint_" + _stopPointNum++;
        obj.transform.SetParent(PlacerStops.transform);
        obj.transform.localPosition = new Vector3(Position.x, -1.44f, Position.y);
        // GetComponent returns null if StopPref has no StopLogic, and the flag writes below would
        // then throw.
        StopLogic stopLogic = obj.GetComponent<StopLogic>();
        stopLogic.CanMoveUp = true;
        stopLogic.CanMoveRight = true;
        stopLogic.CanMoveDown = true;
        stopLogic.CanMoveLeft = true;
    }

    public void LobNone()
    {
        var obj = Instantiate(SpriteLobNonePref, Vector3.zero, Quaternion.AngleAxis(-90, new Vector3(1, 0, 0)));
        obj.transform.SetParent(PlacerSpriteLobs.transform);
        obj.transform.localPosition = new Vector3(Position.x, 0, Position.y);
    }

    /// <summary>
    /// Turn tiles share SpriteLobTurnPref and differ only in Y angle and open sides. Y 0 opens Up
    /// and Left, 90 opens Up and Right, 180 opens Right and Down, and -90 opens Left and Down. Each
    /// +90 degree turn therefore moves the open pair one side clockwise.
    /// </summary>
    public void LobRightDown()
    {
        var obj = Instantiate(SpriteLobTurnPref, Vector3.zero, Quaternion.Euler(-90, 180, 0));
        obj.transform.SetParent(PlacerSpriteLobs.transform);
        obj.transform.localPosition = new Vector3(Position.x, 0, Position.y);

        var objS = Instantiate(StopPref, Vector3.zero, Quaternion.identity);
        objS.name = "StopPoint_" + _stopPointNum++;
        objS.transform.SetParent(PlacerStops.transform);
        objS.transform.localPosition = new Vector3(Position.x, -1.44f, Position.y);
        StopLogic stopLogic = objS.GetComponent<StopLogic>();
        stopLogic.CanMoveUp = false;
        stopLogic.CanMoveRight = true;
        stopLogic.CanMoveDown = true;
        stopLogic.CanMoveLeft = false;
    }

    public void LobUpRight()
    {
        var obj = Instantiate(SpriteLobTurnPref, Vector3.zero, Quaternion.Euler(-90, 90, 0));
        obj.transform.SetParent(PlacerSpriteLobs.transform);
        obj.transform.localPosition = new Vector3(Position.x, 0, Position.y);

        var objS = Instantiate(StopPref, Vector3.zero, Quaternion.identity);
        objS.name = "StopPoint_" + _stopPointNum++;
        objS.transform.SetParent(PlacerStops.transform);
        objS.transform.localPosition = new Vector3(Position.x, -1.44f, Position.y);
        StopLogic stopLogic = objS.GetComponent<StopLogic>();
        stopLogic.CanMoveUp = true;
        stopLogic.CanMoveRight = true;
        stopLogic.CanMoveDown = false;
        stopLogic.CanMoveLeft = false;
    }

    public void LobUpLeft()
    {
        // AngleAxis(-90, X) equals Euler(-90, 0, 0), the Y 0 entry of the turn table; this line
        // also parents the sprite.
        var obj = Instantiate(SpriteLobTurnPref, Vector3.zero, Quaternion.AngleAxis(-90, new Vector3(1, 0, 0))); obj.transform.SetParent(PlacerSpriteLobs.transform);
        obj.transform.localPosition = new Vector3(Position.x, 0, Position.y);

        var objS = Instantiate(StopPref, Vector3.zero, Quaternion.identity);
        objS.name = "StopPoint_" + _stopPointNum++;
        objS.transform.SetParent(PlacerStops.transform);
        objS.transform.localPosition = new Vector3(Position.x, -1.44f, Position.y);
        StopLogic stopLogic = objS.GetComponent<StopLogic>();
        stopLogic.CanMoveUp = true;
        stopLogic.CanMoveRight = false;
        stopLogic.CanMoveDown = false;
        stopLogic.CanMoveLeft = true;
    }

    public void LobLeftDown()
    {
        var obj = Instantiate(SpriteLobTurnPref, Vector3.zero, Quaternion.Euler(-90, -90, 0));
        obj.transform.SetParent(PlacerSpriteLobs.transform);
        obj.transform.localPosition = new Vector3(Position.x, 0, Position.y);

        var objS = Instantiate(StopPref, Vector3.zero, Quaternion.identity);
        objS.name = "StopPoint_" + _stopPointNum++;
        objS.transform.SetParent(PlacerStops.transform);
        objS.transform.localPosition = new Vector3(Position.x, -1.44f, Position.y);
        StopLogic stopLogic = objS.GetComponent<StopLogic>();
        stopLogic.CanMoveUp = false;
        stopLogic.CanMoveRight = false;
        stopLogic.CanMoveDown = true;
        stopLogic.CanMoveLeft = true;
    }

    /// <summary>
    /// Cross tiles open every side but one. On SpriteLobCrossPref, Y 90 closes Down (this method),
    /// 180 closes Left, -90 closes Up and 0 closes Right, and the stop flags follow the same
    /// pattern.
    /// </summary>
    public void LobCrossUp()
    {
        var obj = Instantiate(SpriteLobCrossPref, Vector3.zero, Quaternion.Euler(-90, 90, 0));
        obj.transform.SetParent(PlacerSpriteLobs.transform);
        obj.transform.localPosition = new Vector3(Position.x, 0, Position.y);

        var objS = Instantiate(StopPref, Vector3.zero, Quaternion.identity);
        objS.name = "StopPoint_" + _stopPointNum++;
        objS.transform.SetParent(PlacerStops.transform);
        objS.transform.localPosition = new Vector3(Position.x, -1.44f, Position.y);
        StopLogic stopLogic = objS.GetComponent<StopLogic>();
        stopLogic.CanMoveUp = true;
        stopLogic.CanMoveRight = true;
        stopLogic.CanMoveDown = false;
        stopLogic.CanMoveLeft = true;
    }

    public void LobCrossRight()
    {
        var obj = Instantiate(SpriteLobCrossPref, Vector3.zero, Quaternion.Euler(-90, 180, 0));
        obj.transform.SetParent(PlacerSpriteLobs.transform);
        obj.transform.localPosition = new Vector3(Position.x, 0, Position.y);

        var objS = Instantiate(StopPref, Vector3.zero, Quaternion.identity);
        objS.name = "StopPoint_" + _stopPointNum++;
        objS.transform.SetParent(PlacerStops.transform);
        objS.transform.localPosition = new Vector3(Position.x, -1.44f, Position.y);
        StopLogic stopLogic = objS.GetComponent<StopLogic>();
        stopLogic.CanMoveUp = true;
        stopLogic.CanMoveRight = true;
        stopLogic.CanMoveDown = true;
        stopLogic.CanMoveLeft = false;
    }

    public void LobCrossDown()
    {
        var obj = Instantiate(SpriteLobCrossPref, Vector3.zero, Quaternion.Euler(-90, -90, 0));
        obj.transform.SetParent(PlacerSpriteLobs.transform);
        obj.transform.localPosition = new Vector3(Position.x, 0, Position.y);

        var objS = Instantiate(StopPref, Vector3.zero, Quaternion.identity);
        objS.name = "StopPoint_" + _stopPointNum++;
        objS.transform.SetParent(PlacerStops.transform);
        objS.transform.localPosition = new Vector3(Position.x, -1.44f, Position.y);
        StopLogic stopLogic = objS.GetComponent<StopLogic>();
        stopLogic.CanMoveUp = false;
        stopLogic.CanMoveRight = true;
        stopLogic.CanMoveDown = true;
        stopLogic.CanMoveLeft = true;
    }

    public void LobCrossLeft()
    {
        var obj = Instantiate(SpriteLobCrossPref, Vector3.zero, Quaternion.Euler(-90, 0, 0));
        obj.transform.SetParent(PlacerSpriteLobs.transform);
        obj.transform.localPosition = new Vector3(Position.x, 0, Position.y);

        var objS = Instantiate(StopPref, Vector3.zero, Quaternion.identity);
        objS.name = "StopPoint_" + _stopPointNum++;
        objS.transform.SetParent(PlacerStops.transform);
        objS.transform.localPosition = new Vector3(Position.x, -1.44f, Position.y);
        StopLogic stopLogic = objS.GetComponent<StopLogic>();
        stopLogic.CanMoveUp = true;
        stopLogic.CanMoveRight = false;
        stopLogic.CanMoveDown = true;
        stopLogic.CanMoveLeft = true;
    }

    /// <summary>
    /// Dead-end tiles open a single side, the one opposite the method's name. LobStopUp opens only
    /// Down, LobStopRight only Left, LobStopDown only Up and LobStopLeft only Right, with Y angles
    /// -90, 0, 90 and 180.
    /// </summary>
    public void LobStopUp()
    {
        var obj = Instantiate(SpriteLobStopPref, Vector3.zero, Quaternion.Euler(-90, -90, 0));
        obj.transform.SetParent(PlacerSpriteLobs.transform);
        obj.transform.localPosition = new Vector3(Position.x, 0, Position.y);

        var objS = Instantiate(StopPref, Vector3.zero, Quaternion.identity);
        objS.name = "StopPoint_" + _stopPointNum++;
        objS.transform.SetParent(PlacerStops.transform);
        objS.transform.localPosition = new Vector3(Position.x, -1.44f, Position.y);
        StopLogic stopLogic = objS.GetComponent<StopLogic>();
        stopLogic.CanMoveUp = false;
        stopLogic.CanMoveRight = false;
        stopLogic.CanMoveDown = true;
        stopLogic.CanMoveLeft = false;
    }

    public void LobStopRight()
    {
        var obj = Instantiate(SpriteLobStopPref, Vector3.zero, Quaternion.Euler(-90, 0, 0));
        obj.transform.SetParent(PlacerSpriteLobs.transform);
        obj.transform.localPosition = new Vector3(Position.x, 0, Position.y);

        var objS = Instantiate(StopPref, Vector3.zero, Quaternion.identity);
        objS.name = "StopPoint_" + _stopPointNum++;
        objS.transform.SetParent(PlacerStops.transform);
        objS.transform.localPosition = new Vector3(Position.x, -1.44f, Position.y);
        StopLogic stopLogic = objS.GetComponent<StopLogic>();
        stopLogic.CanMoveUp = false;
        stopLogic.CanMoveRight = false;
        stopLogic.CanMoveDown = false;
        stopLogic.CanMoveLeft = true;
    }

    public void LobStopDown()
    {
        var obj = Instantiate(SpriteLobStopPref, Vector3.zero, Quaternion.Euler(-90, 90, 0));
        obj.transform.SetParent(PlacerSpriteLobs.transform);
        obj.transform.localPosition = new Vector3(Position.x, 0, Position.y);

        var objS = Instantiate(StopPref, Vector3.zero, Quaternion.identity);
        objS.name = "StopPoint_" + _stopPointNum++;
        objS.transform.SetParent(PlacerStops.transform);
        objS.transform.localPosition = new Vector3(Position.x, -1.44f, Position.y);
        StopLogic stopLogic = objS.GetComponent<StopLogic>();
        stopLogic.CanMoveUp = true;
        stopLogic.CanMoveRight = false;
        stopLogic.CanMoveDown = false;
        stopLogic.CanMoveLeft = false;
    }

    public void LobStopLeft()
    {
        var obj = Instantiate(SpriteLobStopPref, Vector3.zero, Quaternion.Euler(-90, 180, 0));
        obj.transform.SetParent(PlacerSpriteLobs.transform);
        obj.transform.localPosition = new Vector3(Position.x, 0, Position.y);

        var objS = Instantiate(StopPref, Vector3.zero, Quaternion.identity);
        objS.name = "StopPoint_" + _stopPointNum++;
        objS.transform.SetParent(PlacerStops.transform);
        objS.transform.localPosition = new Vector3(Position.x, -1.44f, Position.y);
        StopLogic stopLogic = objS.GetComponent<StopLogic>();
        stopLogic.CanMoveUp = false;
        stopLogic.CanMoveRight = true;
        stopLogic.CanMoveDown = false;
        stopLogic.CanMoveLeft = false;
    }

    /// <summary>
    /// Jumpers go under PlacerButtons at local height -0.469, upright, with JumpDir starting as
    /// Idle.
    /// </summary>
    public void PlaceJumper()
    {
        var obj = Instantiate(JumperPref, Vector3.zero, Quaternion.Euler(0, 0, 0));
        obj.name = "Jumper_" + _jumpPointNum++;
        obj.transform.SetParent(PlacerButtons.transform);
        obj.transform.localPosition = new Vector3(Position.x, -0.469f, Position.y);
        JumperLogic jLog = obj.GetComponent<JumperLogic>();
        jLog.JumpDir = HeroMoveDirection.Idle;
    }

    /// <summary>
    /// Thorns go under PlacerObstacles at height 0 and take their name number from _jumpPointNum.
    /// </summary>
    public void PlaceThorns()
    {
        var obj = Instantiate(ThornsPref, Vector3.zero, Quaternion.Euler(0, 0, 0));
        obj.name = "Thorns_" + _jumpPointNum++;
        obj.transform.SetParent(PlacerObstacles.transform);
        obj.transform.localPosition = new Vector3(Position.x, 0f, Position.y);
    }

    /// <summary>
    /// Both button kinds are placed under PlacerButtons at height 0 with no further setup; no links
    /// to doors or jumpers are made here.
    /// </summary>
    public void PlaceDoorButton()
    {
        var obj = Instantiate(BtnDoorPref, Vector3.zero, Quaternion.Euler(0, 0, 0));
        obj.name = "BtnDoor_" + _jumpPointNum++;
        obj.transform.SetParent(PlacerButtons.transform);
        obj.transform.localPosition = new Vector3(Position.x, 0f, Position.y);
    }

    public void PlaceJumperButton()
    {
        var obj = Instantiate(BtnJumperPref, Vector3.zero, Quaternion.Euler(0, 0, 0));
        obj.name = "BtnJumper_" + _jumpPointNum++;
        obj.transform.SetParent(PlacerButtons.transform);
        obj.transform.localPosition = new Vector3(Position.x, 0f, Position.y);
    }

    /// <summary>
    /// Vertical door: the door sits on the cursor, with one stop point a step Down (x + 2) and one
    /// a step Up (x - 2). For example, at (4,6) the stops go to local (6,-1.44,6) and (2,-1.44,6)
    /// and the door to (4,0.24,6).
    /// </summary>
    public void PlaceDoorVert()
    {
        var objS1 = Instantiate(StopPref, Vector3.zero, Quaternion.identity);
        objS1.name = "StopPoint_" + _stopPointNum++;
        objS1.transform.SetParent(PlacerStops.transform);
        objS1.transform.localPosition = new Vector3(Position.x + 2.0f, -1.44f, Position.y);
        // All four CanMove flags start false; the door later receives this stop point as
        // CheckpointRef1.
        StopLogic stopLogic1 = objS1.GetComponent<StopLogic>();
        stopLogic1.CanMoveUp = false;
        stopLogic1.CanMoveRight = false;
        stopLogic1.CanMoveDown = false;
        stopLogic1.CanMoveLeft = false;

        var objS2 = Instantiate(StopPref, Vector3.zero, Quaternion.identity);
        objS2.name = "StopPoint_" + _stopPointNum++;
        objS2.transform.SetParent(PlacerStops.transform);
        objS2.transform.localPosition = new Vector3(Position.x - 2.0f, -1.44f, Position.y);
        StopLogic stopLogic2 = objS2.GetComponent<StopLogic>();
        stopLogic2.CanMoveUp = false;
        stopLogic2.CanMoveRight = false;
        stopLogic2.CanMoveDown = false;
        stopLogic2.CanMoveLeft = false;

        // The stop points are created first because the door's checkpoint fields take their
        // StopLogic references. The lower stop (x + 2) gets Up and the upper stop (x - 2) gets
        // Down, each naming the direction toward the door.
        var obj = Instantiate(DoorPref, Vector3.zero, Quaternion.Euler(0, 0, 0));
        obj.name = "Door_" + _jumpPointNum++;
        obj.transform.SetParent(PlacerDoors.transform);
        obj.transform.localPosition = new Vector3(Position.x, 0.24f, Position.y);
        DoorLogic doorLogic = obj.GetComponent<DoorLogic>();
        doorLogic.CheckpointRef1 = stopLogic1;
        doorLogic.Checkpoint1DirOpen = LevelCheckpointDirection.Up;
        doorLogic.CheckpointRef2 = stopLogic2;
        doorLogic.Checkpoint2DirOpen = LevelCheckpointDirection.Down;
    }

    /// <summary>
    /// Horizontal door: the same scheme along y, with stop points one step Right (y + 2) and one
    /// step Left (y - 2).
    /// </summary>
    public void PlaceDoorHor()
    {
        var objS1 = Instantiate(StopPref, Vector3.zero, Quaternion.identity);
        objS1.name = "StopPoint_" + _stopPointNum++;
        objS1.transform.SetParent(PlacerStops.transform);
        objS1.transform.localPosition = new Vector3(Position.x, -1.44f, Position.y + 2.0f);
        StopLogic stopLogic1 = objS1.GetComponent<StopLogic>();
        stopLogic1.CanMoveUp = false;
        stopLogic1.CanMoveRight = false;
        stopLogic1.CanMoveDown = false;
        stopLogic1.CanMoveLeft = false;

        var objS2 = Instantiate(StopPref, Vector3.zero, Quaternion.identity);
        objS2.name = "StopPoint_" + _stopPointNum++;
        objS2.transform.SetParent(PlacerStops.transform);
        objS2.transform.localPosition = new Vector3(Position.x, -1.44f, Position.y - 2.0f);
        StopLogic stopLogic2 = objS2.GetComponent<StopLogic>();
        stopLogic2.CanMoveUp = false;
        stopLogic2.CanMoveRight = false;
        stopLogic2.CanMoveDown = false;
        stopLogic2.CanMoveLeft = false;

        // Turned 90 degrees about Y relative to the vertical door. The right-hand stop (y + 2)
        // opens Left and the left-hand stop (y - 2) opens Right, both facing the door.
        var obj = Instantiate(DoorPref, Vector3.zero, Quaternion.Euler(0, 90, 0));
        obj.name = "Door_" + _jumpPointNum++;
        obj.transform.SetParent(PlacerDoors.transform);
        obj.transform.localPosition = new Vector3(Position.x, 0.24f, Position.y);
        DoorLogic doorLogic = obj.GetComponent<DoorLogic>();
        doorLogic.CheckpointRef1 = stopLogic1;
        doorLogic.Checkpoint1DirOpen = LevelCheckpointDirection.Left;
        doorLogic.CheckpointRef2 = stopLogic2;
        doorLogic.Checkpoint2DirOpen = LevelCheckpointDirection.Right;
    }
}
