using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A check button whose text follows the game's language. It does not flip itself:
/// its click handler sets the new value with SetValue.
/// </summary>
public class ToggleImageButtonUI : MonoBehaviour
{
	public Text Caption;
	public string TextEng;
	public string TextRus;
	public GameObject CheckMark;

	private bool _value;

	public void SetValue(bool value)
	{
		_value = value;
		CheckMark.SetActive(value);
	}

	public bool IsOn()
	{
		return _value;
	}

	public void UpdateLanguage()
	{
		Caption.text = RenlatiaLife.GetString(TextEng, TextRus);
	}
}
