// Scene 1 (story) as the Unity scene holds it, built in code with placeholder art.
using UnityEngine;

public static class StoryScene
{
	public static void Build()
	{
		// Resets Kit.ExtraShow before this scene sets its own hook.
		Kit.BeginScene();

		var sc = Kit.Add<StoryController>(Kit.Obj("StoryController"));
		var canvas = Kit.Obj("Canvas");

		// Panels 1 to 4 and 7 get two texts each, panels 5 and 6 get only their picture, and panel
		// 8 gets three texts and an Animator.
		var p1 = Panel<StoryEpisode1>(canvas, 1);
		p1.Story1Text1 = Kit.Text("Story1Text1", p1.gameObject);
		p1.Story1Text2 = Kit.Text("Story1Text2", p1.gameObject);
		sc.PanelStory1 = p1;
		var p2 = Panel<StoryEpisode2>(canvas, 2);
		p2.Story1Text1 = Kit.Text("Story1Text1", p2.gameObject);
		p2.Story1Text2 = Kit.Text("Story1Text2", p2.gameObject);
		sc.PanelStory2 = p2;
		var p3 = Panel<StoryEpisode3>(canvas, 3);
		p3.Story1Text1 = Kit.Text("Story1Text1", p3.gameObject);
		p3.Story1Text2 = Kit.Text("Story1Text2", p3.gameObject);
		sc.PanelStory3 = p3;
		var p4 = Panel<StoryEpisode4>(canvas, 4);
		p4.Story1Text1 = Kit.Text("Story1Text1", p4.gameObject);
		p4.Story1Text2 = Kit.Text("Story1Text2", p4.gameObject);
		sc.PanelStory4 = p4;
		sc.PanelStory5 = Panel<StoryEpisode5>(canvas, 5);
		sc.PanelStory6 = Panel<StoryEpisode6>(canvas, 6);
		var p7 = Panel<StoryEpisode7>(canvas, 7);
		p7.Story1Text1 = Kit.Text("Story1Text1", p7.gameObject);
		p7.Story1Text2 = Kit.Text("Story1Text2", p7.gameObject);
		sc.PanelStory7 = p7;
		var p8 = Panel<StoryEpisode8>(canvas, 8);
		p8.Story1Text1 = Kit.Text("Story1Text1", p8.gameObject);
		p8.Story2Text1 = Kit.Text("Story2Text1", p8.gameObject);
		p8.Story2Text2 = Kit.Text("Story2Text2", p8.gameObject);
		var anim = Kit.Add<Animator>(p8.gameObject);
		p8.Anim = anim;
		sc.PanelStory8 = p8;

		sc.NextBtn = Kit.ImageButton("NextBtn", canvas, "Next", "Далее", sc.PressNext);
		sc.LoadingImg = Kit.Loading(canvas);

		// Reports panel 8's last animator trigger, but only while that panel is active and a
		// trigger has been set.
		Kit.ExtraShow = sb =>
		{
			if (p8.gameObject.activeInHierarchy && anim.LastTrigger != null)
			{
				sb.AppendLine("PanelStory8 animation " + anim.LastTrigger);
			}
		};
	}

	/// <summary>
	/// Makes an inactive PanelStoryN holding a StoryNPicture image; num 3 gives PanelStory3 with
	/// the Story3Picture sprite.
	/// </summary>
	private static T Panel<T>(GameObject canvas, int num) where T : StoryEpisode
	{
		var panel = Kit.Obj("PanelStory" + num, canvas, false);
		Kit.Image("Story" + num + "Picture", panel, "Story" + num + "Picture");
		return Kit.Add<T>(panel);
	}
}
