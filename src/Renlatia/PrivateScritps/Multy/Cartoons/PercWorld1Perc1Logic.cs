/*
 * Character controller that shows or hides its object and swaps between idle and talking animation
 * bools. It places itself with three PlaceOnPosition overloads that fall back to the current
 * height and the current yaw.
 */
using UnityEngine;

public class PercWorld1Perc1Logic : MonoBehaviour
{
    public LevelContoller LevelContoller2;
    public Animator Anim;

    public void PercEnable()
    {
        gameObject.SetActive(true);
    }

    public void PercDisable()
    {
        gameObject.SetActive(false);
    }

    public void AnimTalking()
    {
        Anim.SetBool("Idle", false);
        Anim.SetBool("Talking", true);
    }

    public void AnimWorking()
    {
        Anim.SetBool("Idle", true);
        Anim.SetBool("Talking", false);
    }

    public void PlaceOnPosition(Vector2 pos, float vertAxis, float rotation)
    {
        gameObject.transform.localPosition = new Vector3(pos.x, vertAxis, pos.y);
        gameObject.transform.localRotation = Quaternion.AngleAxis(rotation, new Vector3(0f, 1f, 0f));
    }

    /// <summary>
    /// Keeps the current height. The one-argument overload below also keeps the current yaw, read
    /// from localEulerAngles.y, so only x and z change.
    /// </summary>
    public void PlaceOnPosition(Vector2 pos, float rotation)
    {
        PlaceOnPosition(pos, gameObject.transform.localPosition.y, rotation);
    }

    public void PlaceOnPosition(Vector2 pos)
    {
        PlaceOnPosition(pos, gameObject.transform.localEulerAngles.y);
    }
}
