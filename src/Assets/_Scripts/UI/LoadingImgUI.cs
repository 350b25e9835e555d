using UnityEngine;

/// <summary>
/// The loading picture over a screen: shown while the screen starts (JustShow) and before it is
/// left (AnimShow), hidden once the screen is ready (AnimHide).
/// </summary>
public class LoadingImgUI : MonoBehaviour
{
	public void JustShow()
	{
		gameObject.SetActive(true);
	}

	public void AnimShow()
	{
		gameObject.SetActive(true);
	}

	public void AnimHide()
	{
		gameObject.SetActive(false);
	}
}
