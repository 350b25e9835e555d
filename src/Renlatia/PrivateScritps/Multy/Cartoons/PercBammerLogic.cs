/*
 * Character controller that switches its Animator among three exclusive bool states and places the
 * object on the ground plane. It freezes the Animator while the level is paused.
 */
using UnityEngine;

public class PercBammerLogic : MonoBehaviour
{
    public LevelContoller LevelContoller2;
    public Animator Anim;

    /// <summary>
    /// Each Anim method clears the other two bools before setting its own, so exactly one of
    /// Standing, Sitting and Backing is true after any call.
    /// </summary>
    public void AnimStanding()
    {
        Anim.SetBool("Backing", false);
        Anim.SetBool("Sitting", false);
        Anim.SetBool("Standing", true);
    }

    public void AnimSitting()
    {
        Anim.SetBool("Backing", false);
        Anim.SetBool("Standing", false);
        Anim.SetBool("Sitting", true);
    }

    public void AnimBacking()
    {
        Anim.SetBool("Standing", false);
        Anim.SetBool("Sitting", false);
        Anim.SetBool("Backing", true);
    }

    public void PlaceOnPosition(Vector2 pos, float rotation)
    {
        // The 2D pos maps x to X and y to Z and keeps the current height. Rotation is in degrees
        // about the Y axis; for example, 90 turns the forward +Z direction to face +X.
        gameObject.transform.localPosition = new Vector3(pos.x, gameObject.transform.localPosition.y, pos.y);
        gameObject.transform.localRotation = Quaternion.AngleAxis(rotation, new Vector3(0f,1f,0f));
    }

    // Update is called once per frame
    void Update()
    {
        // Disabling the Animator halts playback in place; it is re-enabled on the first unpaused
        // frame.
        if (LevelContoller2.IsGameOnPause())
        {
            Anim.enabled = false;
            return;
        }

        if (!Anim.enabled)
        {
            Anim.enabled = true;
        }
    }
}
