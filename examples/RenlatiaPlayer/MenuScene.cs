// Scene 0 (main menu) as the Unity scene holds it, built in code with placeholder art.
using UnityEngine;

public static class MenuScene
{
	public static void Build()
	{
		// Clears any hook from the previous scene; a new one is assigned at the end of Build.
		Kit.BeginScene();

		var mcObj = Kit.Obj("MainController");
		// The AudioSource is added before MainController, on the same object.
		Kit.Add<AudioSource>(mcObj);
		var mc = Kit.Add<MainController>(mcObj);
		mc.AudioClickSmall = Kit.Clip("AudioClickSmall");

		// Music lives on a separate object holding the MenuMusic clip; the same source is given to
		// the controller and captured by the show hook.
		var music = Kit.Add<AudioSource>(Kit.Obj("MusicSource"));
		music.clip = Kit.Clip("MenuMusic");
		mc.MusicSource = music;

		// Created inactive under no parent and tagged. Its ZePurchaser is handed to both the
		// controller and the buy panel, so both share one instance.
		var purchObj = Kit.Obj("ZePurchaser", null, false);
		purchObj.tag = "ZePurch";
		mc.Purchaser = Kit.Add<ZePurchaser>(purchObj);

		var canvas = Kit.Obj("Canvas");
		// The title starts with a sprite named BigTitleEng; Kit.Sprite makes a new Sprite on each
		// call, so the two stored next are separate instances.
		mc.BigTitle = Kit.Image("BigTitle", canvas, "BigTitleEng");
		mc.BigTitleRus = Kit.Sprite("BigTitleRus");
		mc.BigTitleEng = Kit.Sprite("BigTitleEng");

		mc.PlayBtn = Kit.ImageButton("PlayBtn", canvas, "Play", "Играть", mc.GoToMap);
		mc.OptionBtn = Kit.Button("OptionBtn", canvas, mc.ShowOptions).gameObject;
		mc.AboutBtn = Kit.Button("AboutBtn", canvas, mc.ShowAbout).gameObject;
		mc.BuyBtn = Kit.ImageButton("MainBuyBtn", canvas, "Full game", "Полная версия", mc.ShowBuy);

		mc.LngNameBackText = Kit.Text("LngNameBackText", canvas);
		mc.LngNameText = Kit.Text("LngNameText", canvas);
		mc.ChangeLngBtn = Kit.Button("ChangeLngBtn", canvas, mc.ShowLanguageFlags).gameObject;
		// Each lambda captures a fixed language number, 1 or 2. Both buttons are hidden right
		// after, and Click skips inactive objects, so neither can be clicked until it is
		// activated.
		mc.LngRusBtn = Kit.Button("LngRusBtn", canvas, () => mc.SetLanguage(1)).gameObject;
		mc.LngEngBtn = Kit.Button("LngEngBtn", canvas, () => mc.SetLanguage(2)).gameObject;
		mc.LngRusBtn.SetActive(false);
		mc.LngEngBtn.SetActive(false);

		// The options panel starts inactive and holds a reference back to the controller.
		var options = Kit.Add<PanelOptionsUI>(Kit.Obj("PanelOptions", canvas, false));
		var opt = options.gameObject;
		options.Substrate = Kit.Substrate(canvas);
		options.MainController = mc;
		options.TitleBackText = Kit.Text("TitleBackText", opt);
		options.TitleText = Kit.Text("TitleText", opt);
		// Sound and music toggles call methods on the options panel itself, not on the controller.
		options.SoundBtn = Kit.Toggle("SoundBtn", opt, "Sound", "Звук", options.ToggleSound);
		options.MusicBtn = Kit.Toggle("MusicBtn", opt, "Music", "Музыка", options.ToggleMusic);
		options.DescResetText = Kit.Text("DescResetText", opt);
		options.Check1Btn = Kit.Toggle("Check1Btn", opt, "I am sure", "Я уверен", options.SetCheck1On);
		options.Check2Btn = Kit.Toggle("Check2Btn", opt, "Really sure", "Точно уверен", options.SetCheck2On);
		options.Check3Btn = Kit.Toggle("Check3Btn", opt, "Lose progress", "Потерять прогресс", options.SetCheck3On);
		options.ResetBtn = Kit.Toggle("ResetBtn", opt, "Reset", "Сброс", options.ResetGame);
		Kit.Button("OptionsCloseBtn", opt, mc.HideOptions);
		mc.PanelOptions = options;

		var buy = Kit.Add<PanelBuyUI>(Kit.Obj("PanelBuy", canvas, false));
		var b = buy.gameObject;
		buy.Substrate = Kit.Substrate(canvas);
		buy.Purchaser = mc.Purchaser;
		buy.TitleBackText = Kit.Text("TitleBackText", b);
		buy.TitleText = Kit.Text("TitleText", b);
		buy.DescTxt = Kit.Text("DescTxt", b);
		buy.BuyBtn = Kit.ImageButton("BuyBtn", b, "Buy", "Купить", mc.OnBuy);
		buy.RestoreBtn = Kit.ImageButton("RestoreBtn", b, "Restore", "Восстановить", mc.OnRestoreBuy);
		buy.LogTxt = Kit.Text("LogTxt", b);
		// The log text starts hidden, so show omits it.
		buy.LogTxt.gameObject.SetActive(false);
		Kit.Button("BuyCloseBtn", b, mc.HideBuy);
		mc.PanelBuy = buy;

		var about = Kit.Add<PanelAboutUI>(Kit.Obj("PanelAbout", canvas, false));
		var a = about.gameObject;
		about.Substrate = Kit.Substrate(canvas);
		about.TitleBackText = Kit.Text("TitleBackText", a);
		about.TitleText = Kit.Text("TitleText", a);
		about.Line1Text = Kit.Text("Line1Text", a);
		about.Line2Text = Kit.Text("Line2Text", a);
		about.Line3Text = Kit.Text("Line3Text", a);
		Kit.Button("AboutCloseBtn", a, mc.HideAbout);
		mc.PanelAbout = about;

		mc.LoadingImg = Kit.Loading(canvas);

		// Adds one line to show output: the global listener volume and whether the captured music
		// source is playing.
		Kit.ExtraShow = sb => sb.AppendLine("sound volume " + AudioListener.volume + ", music "
			+ (music.isPlaying ? "playing" : "stopped"));
	}
}
