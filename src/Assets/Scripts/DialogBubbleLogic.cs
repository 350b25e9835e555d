/*
 * Drives a dialog bubble's animator by always setting its Show and Hide bools opposite each other.
 * Showing also moves the bubble to the given x and z, keeps its own local y, and flips the sprite
 * when lookRight is true.
 */
using UnityEngine;

public class DialogBubbleLogic : MonoBehaviour
{
    public Animator Anim;

    public SpriteRenderer BubbleSprite;

    private void SetPosition(Vector3 pos)
    {
        gameObject.transform.localPosition = new Vector3(pos.x, gameObject.transform.localPosition.y, pos.z);
    }

    public void SignShow(Vector3 pos, bool lookRight)
    {
        SetPosition(pos);
        BubbleSprite.flipX = lookRight;
        Anim.SetBool("Show", true);
        Anim.SetBool("Hide", false);
    }

    public void SignHide()
    {
        Anim.SetBool("Show", false);
        Anim.SetBool("Hide", true);
    }
}
