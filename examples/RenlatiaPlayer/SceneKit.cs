// Scene-building helpers of the player: what a Unity scene file would hold, made in code with blank placeholder art.
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Kit
{
	/// <summary>
	/// Optional hook that adds scene-specific lines to show output; BeginScene resets it.
	/// </summary>
	public static Action<StringBuilder> ExtraShow;

	public static void BeginScene()
	{
		ExtraShow = null;
	}

	/// <summary>
	/// A null parent leaves the object at the root. Deactivation happens after parenting.
	/// </summary>
	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null)
		{
			go.transform.SetParent(parent.transform);
		}
		if (!active)
		{
			go.SetActive(false);
		}
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component
	{
		return go.AddComponent<T>();
	}

	public static Text Text(string name, GameObject parent, string text = "")
	{
		var t = Add<Text>(Obj(name, parent));
		t.text = text;
		return t;
	}

	/// <summary>
	/// With no sprite name the image has no sprite, and show does not list it.
	/// </summary>
	public static Image Image(string name, GameObject parent, string sprite = null)
	{
		var img = Add<Image>(Obj(name, parent));
		if (sprite != null)
		{
			img.sprite = Sprite(sprite);
		}
		return img;
	}

	public static Sprite Sprite(string name)
	{
		return new Sprite(name);
	}

	public static AudioClip Clip(string name)
	{
		return new AudioClip(name);
	}

	/// <summary>
	/// Every button is built on an Image object, so it also has an Image component.
	/// </summary>
	public static Button Button(string name, GameObject parent, Action onClick)
	{
		var go = Image(name, parent).gameObject;
		var btn = Add<Button>(go);
		if (onClick != null)
		{
			btn.onClick.AddListener(onClick);
		}
		return btn;
	}

	/// <summary>
	/// The caption is a child named name + "Txt" and starts with the English text.
	/// </summary>
	public static ImageButtonUI ImageButton(string name, GameObject parent, string eng, string rus, Action onClick)
	{
		var go = Button(name, parent, onClick).gameObject;
		var ib = Add<ImageButtonUI>(go);
		ib.Caption = Text(name + "Txt", go, eng);
		ib.TextEng = eng;
		ib.TextRus = rus;
		return ib;
	}

	public static ToggleImageButtonUI Toggle(string name, GameObject parent, string eng, string rus, Action onClick)
	{
		var go = Button(name, parent, onClick).gameObject;
		var tb = Add<ToggleImageButtonUI>(go);
		tb.Caption = Text(name + "Txt", go, eng);
		tb.TextEng = eng;
		tb.TextRus = rus;
		// The check mark is a child image named name + "Check" with the CheckMark sprite.
		tb.CheckMark = Image(name + "Check", go, "CheckMark").gameObject;
		return tb;
	}

	/// <summary>
	/// Named "Substrate" and deactivated before SubstrateUI is added.
	/// </summary>
	public static SubstrateUI Substrate(GameObject parent)
	{
		var go = Image("Substrate", parent, "Substrate").gameObject;
		go.SetActive(false);
		return Add<SubstrateUI>(go);
	}

	public static LoadingImgUI Loading(GameObject parent)
	{
		return Add<LoadingImgUI>(Image("LoadingImg", parent, "LoadingScreen").gameObject);
	}
}
