/*
 * Keeps references to the map's per-level Dot and Point images and a CurrentPoint marker. Its only
 * shown behaviour is Init, which MapController.Start calls once to put the marker on the level-0
 * point.
 */
using UnityEngine;
using UnityEngine.UI;
using IxradexFramework;

public class LevelPointsPanelUI : MonoBehaviour
{
    public Image CurrentPoint;
    public Image DotLevel1;
    public Image DotLevel2;
    public Image DotLevel3;
    public Image DotLevel4;
    public Image DotLevel5;
    public Image DotLevel6;
    public Image DotLevel7;
    public Image DotLevel8;
    public Image DotLevel9;
    public Image DotLevel10;
    public Image DotLevel11;
    public Image DotLevel12;
    public Image DotLevel13;
    public Image DotLevel14;
    public Image DotLevel15;
    public Image DotLevel16;
    public Image DotLevel17;
    public Image DotLevel18;
    public Image DotLevel19;

    public Image PointLevel0;
    public Image PointLevel1;
    public Image PointLevel2;
    public Image PointLevel3;
    public Image PointLevel4;
    public Image PointLevel5;
    public Image PointLevel6;
    public Image PointLevel7;
    public Image PointLevel8;
    public Image PointLevel9;
    public Image PointLevel10;
    public Image PointLevel11;
    public Image PointLevel12;
    public Image PointLevel13;
    public Image PointLevel14;
    public Image PointLevel15;
    public Image PointLevel16;
    public Image PointLevel17;
    public Image PointLevel18;
    public Image PointLevel19;

    // Use this for initialization
    void Start()
    {
    }

    public void Init()
    {
        // Copies localPosition, not world position, so the marker lines up with the point when
        // both images share the same parent space. Vector3 is a struct, so this is a value copy
        // and later moves of PointLevel0 do not drag the marker along.
        var currentPointPos = PointLevel0.gameObject.transform.localPosition;
        CurrentPoint.gameObject.transform.localPosition = currentPointPos;
    }

    private void Update()
    {

    }
}
