/*
 * Maps a swipe direction to the animator trigger of the same name; any value other than these five
 * sets no trigger.
 */
using UnityEngine;

using IxradexFramework.Helpers;

public class ActionArrowUI : MonoBehaviour
{
    public Animator Anim = null;

    public void TouchMove(MoveDirection dir)
    {
        if (dir == MoveDirection.Idle) {
            Anim.SetTrigger("Idle");
        }
        
        else if (dir == MoveDirection.Up) {
            Anim.SetTrigger("Up");
        }
        
        else if (dir == MoveDirection.Right) {
            Anim.SetTrigger("Right");
        }
        
        else if (dir == MoveDirection.Down) {
            Anim.SetTrigger("Down");
        }
        
        else if (dir == MoveDirection.Left) {
            Anim.SetTrigger("Left");
        }
    }
}
