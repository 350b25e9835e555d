/*
 * Spawns rolling stones on a timer when RollDir is set, or halts stones entering its trigger when
 * RollDir is Idle. Start finds the level controller, stone prefab and Enemies parent; Update waits
 * PreStartTime once, then spawns a stone every TimeStart seconds while the game updates.
 */
using UnityEngine;

public class RollstoneStarterLogic : MonoBehaviour
{
    public float TimeStart = 6.0f;
    public float PreStartTime = 0.0f;

    public HeroMoveDirection RollDir = HeroMoveDirection.Idle;

    private LevelContoller _controller = null;
    private float _rollTime = 0.0f;

    private float _preStartTime = 0.0f;
    private bool _preStartDoing = true;

    private bool _rolled = false;
    
    private GameObject _parentCubePlacer = null;
    private GameObject _rollStone = null;

    void Start()
    {
        if (_controller == null) {
            GameObject controllerObject = GameObject.FindGameObjectWithTag("LevelController");
            _controller = controllerObject.GetComponent<LevelContoller>();
        }
        
        _rollStone = Resources.Load("Prefabs/Traps/rollstonePref", typeof(GameObject)) as GameObject;
        _parentCubePlacer = GameObject.Find("Enemies");

        // True for any non-Idle direction; only then does Update count time, otherwise the object
        // just stops stones.
        _rolled = RollDir != HeroMoveDirection.Idle;
    }

    void OnTriggerEnter(Collider other)
    {
        if (_rolled) {
            return;
        }
        
        RollstoneLogic rollstone = other.gameObject.GetComponent<RollstoneLogic>();
        if (rollstone != null) {
            rollstone.Stopped();
            return;
        }
    }

    private void StartRolling()
    {
        if (RollDir == HeroMoveDirection.Idle) {
            return;
        }
        
        // offset for create pos
        Vector3 add = new Vector3(0, 0, 0);
        // Each direction nudges the spawn 0.3 units, e.g. Right along +z, Up along -x.
        switch (RollDir) {
        case HeroMoveDirection.Right: add = new Vector3(0, 0, 0.3f); break;
        case HeroMoveDirection.Down: add = new Vector3(0.3f, 0, 0); break;
        case HeroMoveDirection.Left: add = new Vector3(0, 0, -0.3f); break;
        case HeroMoveDirection.Up: add = new Vector3(-0.3f, 0, 0); break;
        }
        
        GameObject rollstoneObj = Instantiate(_rollStone, _parentCubePlacer.transform.position, Quaternion.identity);
        rollstoneObj.transform.SetParent(_parentCubePlacer.transform);
        // The starter's world x and z become a local position under the Enemies parent, with y
        // forced to 0.
        rollstoneObj.transform.localPosition = new Vector3(transform.position.x, 0, transform.position.z) + add;
        
        RollstoneLogic rolling = rollstoneObj.GetComponent<RollstoneLogic>();
        rolling.SetDirection(RollDir);
    }

    void Update()
    {
        if (_controller.IsGameNotUpdating()) {
            return;
        }
        
        if (_rolled) {
            if (_preStartDoing) {
                _preStartTime += Time.deltaTime;
                if (_preStartTime >= PreStartTime) {
                    _preStartDoing = false;
                }
                // The frame that ends the delay still returns, so the spawn timer starts next
                // frame.
                return;
            }

            _rollTime += Time.deltaTime;
            if (_rollTime >= TimeStart) {
                // Resetting drops any overshoot; with PreStartTime 2 and TimeStart 6, stones
                // appear near 8, 14 and 20 seconds.
                _rollTime = 0.0f;
                StartRolling();
            }
        }
    }
}
