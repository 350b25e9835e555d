/*
 * Fires the Dark or Light trigger on its animator to darken or lighten.
 */
using UnityEngine;
using UnityEngine.UI;

public class DarkerUI : MonoBehaviour
{
    public Animator Anim;

    public void DoDark()
    {
        Anim.SetTrigger("Dark");
    }

    public void DoLight()
    {
        Anim.SetTrigger("Light");
    }
}
