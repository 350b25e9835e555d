/*
 * Shows the remaining level time as whole seconds and plays alert effects as it runs low. On each
 * UpdateTime call it runs OnNewSecondPass whenever the rounded text changes. It also uses
 * Time.deltaTime to count down how long the hurry-up text stays visible.
 */
using UnityEngine;
using UnityEngine.UI;
using IxradexFramework;


public class ActionTimeUI : MonoBehaviour
{
    public Text TimeTxt;
    public Text TimeBackTxt;
    public Animator Anim;
    public ImageButtonUI HurryupTxt;

	private LevelContoller _controller;

    private float _hurryShowTime;
    private bool _hurryShowing;
    private bool _alertShowed;
    private float _hurryShowTotalTime = 1.1f;
    /// <summary>
    /// This starting value makes the first UpdateTime call run OnNewSecondPass, unless the time
    /// reads 999999.
    /// </summary>
    private string _lastTimeStr = "999999";

	public void Init(LevelContoller controller)
	{
		_controller = controller;
        HurryupTxt.UpdateLanguage();
	}

    void AlertSeconds()
    {
        _alertShowed = true;
        _hurryShowing = true;
        _hurryShowTime = 0;
        Anim.SetTrigger("Alert");
        HurryupTxt.gameObject.SetActive(true);
        _controller.SoundHurryUp();
    }

    void TickSeconds()
    {
        Anim.SetTrigger("Alert");
        _controller.SoundTimeTick();
    }

    /// <summary>
    /// The alert fires once when the time drops to 30.9 or less and re-arms only after the time
    /// rises above 31. Every new second at 10 or less also plays a tick.
    /// </summary>
    void OnNewSecondPass(float sec)
    {
        if (!_alertShowed)
        {
            if (sec <= 30.9f)
            {
                AlertSeconds();
            }
        }
        if (_alertShowed)
        {
            if(sec > 31)
            {
                _alertShowed = false;
            }
        }
        if (sec <= 10)
        {
            TickSeconds();
        }
    }


    public void OnAddTime()
    {
        Anim.SetTrigger("Prize");
    }

    public void UpdateTime(float time)
    {
        var timeStr = time.ToString("F0");
        TimeTxt.text = timeStr;
        TimeBackTxt.text = timeStr;
        if(_lastTimeStr != timeStr)
        {
            OnNewSecondPass(time);
        }
        _lastTimeStr = timeStr;

        if (_hurryShowing)
        {
            _hurryShowTime += Time.deltaTime;
            if (_hurryShowTime >= _hurryShowTotalTime)
            {
                _hurryShowTime = 0;
                _hurryShowing = false;
                HurryupTxt.gameObject.SetActive(false);
            }
        }
    }
}
