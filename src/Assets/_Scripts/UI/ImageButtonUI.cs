using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A button (or a caption) whose text follows the game's language. ButtonActive/ButtonDeactive
/// decide whether a click reaches the button.
/// </summary>
public class ImageButtonUI : MonoBehaviour
{
	public Text Caption;
	public string TextEng;
	public string TextRus;

	public void UpdateLanguage()
	{
		Caption.text = RenlatiaLife.GetString(TextEng, TextRus);
	}

	public void ButtonActive()
	{
		GetComponent<Button>().interactable = true;
	}

	public void ButtonDeactive()
	{
		GetComponent<Button>().interactable = false;
	}
}
