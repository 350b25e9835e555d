using UnityEngine;

/// <summary>
/// The dimmed backdrop behind a modal panel.
/// </summary>
public class SubstrateUI : MonoBehaviour
{
	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
