/*
 * One inventory grid cell. SetImage fills it with a sprite and a caption, and ClearImage hides the
 * picture and blanks the caption so the cell looks empty.
 */
using UnityEngine;
using UnityEngine.UI;
using IxradexFramework;


public class ActionInventoryItemCellUI : MonoBehaviour
{
    public Image PicImg;
    public Text Title;

    public void ClearImage()
    {
        PicImg.gameObject.SetActive(false);
        Title.text = string.Empty;
    }
    
    public void SetImage(Sprite picSprite, string title)
    {
        PicImg.sprite = picSprite;
        PicImg.gameObject.SetActive(true);
        Title.text = title;
    }
}
