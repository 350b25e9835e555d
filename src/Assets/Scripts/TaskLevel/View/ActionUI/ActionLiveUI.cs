/*
 * Calls RefreshLives on Start. Its body is empty, so neither time text changes.
 */
using UnityEngine;
using UnityEngine.UI;
using IxradexFramework;


public class ActionLiveUI : MonoBehaviour
{
    public Text TimeTxt;
    public Text TimeBackTxt;

    void Start()
    {
        this.RefreshLives();
    }

    public void RefreshLives()
    {
    }
}
