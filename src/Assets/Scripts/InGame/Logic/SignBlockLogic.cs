/*
 * Deactivates its own GameObject when SignBlockHide is called.
 */
using UnityEngine;

public class SignBlockLogic : MonoBehaviour
{
    public void SignBlockHide()
    {
        gameObject.SetActive(false);
    }
}
