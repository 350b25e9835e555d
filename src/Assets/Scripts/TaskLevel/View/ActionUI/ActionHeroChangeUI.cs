/*
 * Shows and hides the hero-change panel, and IsShowed turns a repeated Show or Hide into a no-op.
 */
using UnityEngine;
using UnityEngine.UI;
using IxradexFramework;


public class ActionHeroChangeUI : MonoBehaviour
{
    private LevelContoller _controller;

    public bool IsShowed { get; set; }

    public void Init(LevelContoller controller)
    {
        _controller = controller;
    }

    /// <summary>
    /// The hero type argument is never read, so only visibility changes.
    /// </summary>
    public void Show(UserStateData.HeroTypes heroType)
    {
        if (IsShowed) return;
        IsShowed = true;
        gameObject.SetActive(true);
    }

    public void Hide()
    {

        if (!IsShowed) return;
        IsShowed = false;
        gameObject.SetActive(false);

    }
}
