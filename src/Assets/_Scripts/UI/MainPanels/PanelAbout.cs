/*
 * Shows a static credits panel whose title and three role lines switch between Russian and
 * English. OnUpdateLanguage has to be called after the language changes for the texts to refresh.
 * Show and Hide toggle the panel together with its backing Substrate, and IsShowed makes a
 * repeated call do nothing.
 */
using UnityEngine;
using IxradexFramework;

public class PanelAboutUI : MonoBehaviour {

	public SubstrateUI Substrate;

	/// <summary>
	/// The same title string goes to both TitleBackText and TitleText, so the two always match.
	/// </summary>
	public UnityEngine.UI.Text TitleBackText;
	public UnityEngine.UI.Text TitleText;

	public UnityEngine.UI.Text Line1Text;
	public UnityEngine.UI.Text Line2Text;
	public UnityEngine.UI.Text Line3Text;

	public bool IsShowed { get; set; }
	
    void Start () 
    {
		
	}

    public void Init()
    {
		
	}

    public void OnUpdateLanguage()
    {
	    // Russian is the default. Only GameLanguages.English replaces it, so any other language
	    // value keeps the Russian text.
	    var title = "Создатели";
	    if (RenlatiaLife.Language == GameLanguages.English)
	    {
		    title = "About";
	    }
	    
	    TitleBackText.text = title;
	    TitleText.text = title;

	    var line1 = "идея, сюжет, программирование, 3d-моделинг";
	    if (RenlatiaLife.Language == GameLanguages.English)
	    {
		    line1 = "idea, story writer, programming, 3d-modeling";
	    }
	    Line1Text.text = line1;
	    
	    var line2 = "музыка";
	    if (RenlatiaLife.Language == GameLanguages.English)
	    {
		    line2 = "music";
	    }
	    Line2Text.text = line2;
	    
	    var line3 = "QA testers";
	    if (RenlatiaLife.Language == GameLanguages.English)
	    {
		    line3 = "QA testers";
	    }
	    Line3Text.text = line3;
    }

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
