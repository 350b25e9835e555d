/*
 * Popup that shows one of five friend characters. InitFriend picks a portrait sprite plus a
 * Russian or English name and description for the given number and writes them to the panel's
 * texts. Show and Hide toggle the panel together with its SubstrateUI backdrop.
 * MapController.ShowFriend calls InitFriend and then Show, and IsShowed lets the controller's Back
 * handling tell whether the panel is open.
 */
using UnityEngine;
using UnityEngine.UI;
using IxradexFramework;

public class PanelFriendUI : MonoBehaviour
{
	public SubstrateUI Substrate;

	/// <summary>
	/// Tracks visibility for Show and Hide, which ignore repeated calls. It has a public setter, so
	/// setting it directly skips the backdrop and the activation change.
	/// </summary>
	public bool IsShowed { get; set; }

    public Text TitleBackText;
    public Text TitleText;
    public Text DescText;
    public Image PhotoImg;

    public Sprite SpriteFriend1;
    public Sprite SpriteFriend2;
    public Sprite SpriteFriend3;
    public Sprite SpriteFriend4;
    public Sprite SpriteFriend5;

    // Use this for initialization
	void Start ()
	{
	    
	}

    /// <summary>
    /// Numbers outside 1 to 5 leave the sprite null, the title at the Russian default and the
    /// description empty. Each branch sets the Russian text first and overwrites it with English
    /// only when the language is English.
    /// </summary>
    public void InitFriend(int friendNum)
    {
        string titleTxt = "Друг";
        string descTxt = string.Empty;

        // Cleared first so a previous friend's portrait does not stay when friendNum matches no
        // branch.
        PhotoImg.sprite = null;

        if(friendNum == 1)
        {
			PhotoImg.sprite = SpriteFriend1;
			titleTxt = "Медвежатка";
			descTxt = "Очень преданный друг и любитель мёда. Всегда поможет в трудную минуту... если не будет занят едой."; 

            if (RenlatiaLife.Language == GameLanguages.English)
            {
                titleTxt = "Poppik";
                descTxt = "Very loyal friend and lover of honey. Always help in difficult times... if not busy eating.";
            }
        }

        if (friendNum == 2)
        {
			PhotoImg.sprite = SpriteFriend2;
			titleTxt = "Цыплятка";
			descTxt = "Считает всех своими лучшими друзьями. С радостью придет и поддержит компанию... если не заблудится.";

            if (RenlatiaLife.Language == GameLanguages.English)
            {
                titleTxt = "Cockock";
                descTxt = "He considers all are best friends. He is happy to come and support the company... if he does not get lost.";
            }
        }

        if (friendNum == 3)
        {
			PhotoImg.sprite = SpriteFriend3;
			titleTxt = "Зайчишка";
			descTxt = "Очень трусливый, но добрый друг. Любит помогать всем вокруг... если не испугается."; 

            if (RenlatiaLife.Language == GameLanguages.English)
            {
                titleTxt = "Jumpuk";
                descTxt = "Very funky, but a good friend. He likes to help everyone around... if not scared.";
            }
        }

        if (friendNum == 4)
        {
			PhotoImg.sprite = SpriteFriend4;
			titleTxt = "Хоботков";
			descTxt = "Большой и добрый друг. Очень наивный и простой, из-за чего постоянно попадает в передряги."; 

            if (RenlatiaLife.Language == GameLanguages.English)
            {
                titleTxt = "Earlik";
                descTxt = "Great and good friend. It is very naive and simple, because that constantly gets into trouble.";
            }
        }

        if (friendNum == 5)
        {
			PhotoImg.sprite = SpriteFriend5;
			titleTxt = "Рыжик";
			descTxt = "Свободолюбивый кот. Любит внимание друзей. Но свое к ним не показывает.";

            if (RenlatiaLife.Language == GameLanguages.English)
            {
                titleTxt = "Catik";
                descTxt = "Freedom-loving cat. It loves the attention of friends. But its does not show them.";
            }
        }

        // Both title texts get the same string, as in the other panels.
        TitleBackText.text = titleTxt;
        TitleText.text = titleTxt;
        DescText.text = descTxt;
    }

    /// <summary>
    /// A second Show returns before touching the backdrop. Otherwise the flag is set first, then
    /// the backdrop and the panel are activated.
    /// </summary>
    public void Show()
    {
        if (IsShowed)
        {
            return;
        }

        IsShowed = true;
        
        Substrate.Show();
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Mirror of Show: a Hide on a closed panel does nothing, so MapController can call it without
    /// checking first.
    /// </summary>
    public void Hide()
    {
        if (!IsShowed)
        {
            return;
        }

        IsShowed = false;
        
        Substrate.Hide();
        gameObject.SetActive(false);
    }
}
