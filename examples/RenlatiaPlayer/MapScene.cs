/*
 * Builds the map screen's objects in code and wires them to one MapController. Every button's
 * click listener is a MapController method, or a PanelLivesUI setter for the reset toggles, so
 * clicks reach the controller directly. The friend, lives and rate panels are created inactive and
 * stay hidden until something activates them. Each panel's substrate is parented to the canvas
 * rather than to the panel. BuildPoints fills the level-point images of LevelPointsPanelUI by
 * field name.
 */
using UnityEngine;

// The map screen as its scene holds it: MapController, the map's buttons, the friend, lives and rate panels.
public static class MapScene
{
	public static void Build()
	{
		// Clears Kit.ExtraShow left by the previous scene; this scene sets no hook of its own, so
		// its show output has no extra lines.
		Kit.BeginScene();

		var controllerObj = Kit.Obj("MapController");
		var map = Kit.Add<MapController>(controllerObj);
		Kit.Add<AudioSource>(controllerObj);
		map.AudioClickSmall = Kit.Clip("AudioClickSmall");

		var purchaser = Kit.Obj("ZePurchaser");
		purchaser.tag = "ZePurch";
		Kit.Add<ZePurchaser>(purchaser);

		var canvas = Kit.Obj("Canvas");
		map.FriendTitleBackTxt = Kit.Text("FriendTitleBackTxt", canvas);
		map.FriendTitleTxt = Kit.Text("FriendTitleTxt", canvas);
		// Each lambda captures a fixed number, so Friend1Btn calls ShowFriend(1) and Friend5Btn
		// calls ShowFriend(5).
		map.Friend1Btn = Kit.Button("Friend1Btn", canvas, () => map.ShowFriend(1)).gameObject;
		map.Friend2Btn = Kit.Button("Friend2Btn", canvas, () => map.ShowFriend(2)).gameObject;
		map.Friend3Btn = Kit.Button("Friend3Btn", canvas, () => map.ShowFriend(3)).gameObject;
		map.Friend4Btn = Kit.Button("Friend4Btn", canvas, () => map.ShowFriend(4)).gameObject;
		map.Friend5Btn = Kit.Button("Friend5Btn", canvas, () => map.ShowFriend(5)).gameObject;
		map.PointsPlace = BuildPoints(canvas);

		var livesBtn = Kit.Button("LivesBtn", canvas, map.ShowLivesPanel).gameObject;
		// ActionLiveUI sits on the LivesBtn object itself, so the lives timer texts are children
		// of the button that opens PanelLives.
		map.PanelActionLives = Kit.Add<ActionLiveUI>(livesBtn);
		map.PanelActionLives.TimeBackTxt = Kit.Text("LivesTimeBackTxt", livesBtn);
		map.PanelActionLives.TimeTxt = Kit.Text("LivesTimeTxt", livesBtn);

		// RateUsBtn is not stored on the controller; it is reached only through its click
		// listener.
		Kit.Button("RateUsBtn", canvas, map.ShowRatePanel);
		map.PlayBtn = Kit.ImageButton("PlayBtn", canvas, "Play", "Играть", map.PlayLevel);
		map.TutorialBtn = Kit.ImageButton("TutorialBtn", canvas, "Tutorial", "Обучение", map.SoundClickSmall);
		Kit.Button("BackBtn", canvas, map.GoToMain);

		// Created inactive, so Show and Click skip this panel and its children until it is
		// activated.
		var friendObj = Kit.Obj("PanelFriend", canvas, false);
		var friend = map.PanelFriend = Kit.Add<PanelFriendUI>(friendObj);
		// Kit.Substrate also starts the substrate inactive.
		friend.Substrate = Kit.Substrate(canvas);
		friend.PhotoImg = Kit.Image("FriendPhoto", friendObj);
		friend.TitleBackText = Kit.Text("FriendNameBack", friendObj);
		friend.TitleText = Kit.Text("FriendName", friendObj);
		friend.DescText = Kit.Text("FriendDesc", friendObj);
		friend.SpriteFriend1 = Kit.Sprite("SpriteFriend1");
		friend.SpriteFriend2 = Kit.Sprite("SpriteFriend2");
		friend.SpriteFriend3 = Kit.Sprite("SpriteFriend3");
		friend.SpriteFriend4 = Kit.Sprite("SpriteFriend4");
		friend.SpriteFriend5 = Kit.Sprite("SpriteFriend5");
		Kit.Button("FriendCloseBtn", friendObj, map.HideFriendPanel);

		var livesObj = Kit.Obj("PanelLives", canvas, false);
		var lives = map.PanelLives = Kit.Add<PanelLivesUI>(livesObj);
		lives.Substrate = Kit.Substrate(canvas);
		lives.TitleBackText = Kit.Text("LivesTitleBack", livesObj);
		lives.TitleText = Kit.Text("LivesTitle", livesObj);
		lives.DescText = Kit.Text("LivesDesc", livesObj);
		lives.Buy10Btn = Kit.ImageButton("Buy10Btn", livesObj, "0.99 $", "0.99 $", map.Buy10LivesDo);
		// PurchLog is stored on the controller rather than on the lives panel, and it starts
		// hidden.
		map.PurchLog = Kit.Text("PurchLog", livesObj);
		map.PurchLog.gameObject.SetActive(false);
		lives.DescResetText = Kit.Text("LivesDescReset", livesObj);
		// Each check toggle calls its own setter on the lives panel; ResetBtn is also a toggle,
		// and it calls ResetGame.
		lives.Check1Btn = Kit.Toggle("Check1Btn", livesObj, "I am sure", "Я уверен", lives.SetCheck1On);
		lives.Check2Btn = Kit.Toggle("Check2Btn", livesObj, "Really sure", "Точно уверен", lives.SetCheck2On);
		lives.Check3Btn = Kit.Toggle("Check3Btn", livesObj, "Lose progress", "Потерять прогресс", lives.SetCheck3On);
		lives.ResetBtn = Kit.Toggle("ResetBtn", livesObj, "Reset", "Сбросить", lives.ResetGame);
		Kit.Button("LivesCloseBtn", livesObj, map.HideLivesPanel);

		var rateObj = Kit.Obj("PanelRate", canvas, false);
		var rate = map.PanelRate = Kit.Add<PanelRateUI>(rateObj);
		rate.Substrate = Kit.Substrate(canvas);
		rate.TitleBackText = Kit.Text("RateTitleBack", rateObj);
		rate.TitleText = Kit.Text("RateTitle", rateObj);
		rate.DescText = Kit.Text("RateDesc", rateObj);
		rate.RateBtn = Kit.ImageButton("RateBtn", rateObj, "Rate", "Оценить", map.HideRatePanelAndRated);
		Kit.Button("RateCloseBtn", rateObj, map.HideRatePanel);

		// Created last and active, with the LoadingScreen sprite.
		map.LoadingImg = Kit.Loading(canvas);
	}

	/// <summary>
	/// Loops i from 0 to 19, setting twenty PointLevel images and nineteen DotLevel images (1 to
	/// 19) through reflection. For example, i = 0 sets only PointLevel0, while i = 5 sets
	/// PointLevel5 and DotLevel5. If a name has no matching public field, GetField returns null and
	/// SetValue throws.
	/// </summary>
	private static LevelPointsPanelUI BuildPoints(GameObject canvas)
	{
		var obj = Kit.Obj("PointsPlace", canvas);
		var points = Kit.Add<LevelPointsPanelUI>(obj);
		var type = typeof(LevelPointsPanelUI);
		for (int i = 0; i <= 19; i++)
		{
			type.GetField("PointLevel" + i).SetValue(points, Kit.Image("PointLevel" + i, obj));
			if (i > 0)
			{
				type.GetField("DotLevel" + i).SetValue(points, Kit.Image("DotLevel" + i, obj));
			}
		}
		// CurrentPoint is the only image here given a sprite, so it is the only one that show
		// lists with a sprite name.
		points.CurrentPoint = Kit.Image("CurrentPoint", obj, "CurrentPoint");
		return points;
	}
}
