// The LuckyDraw scene: the objects LuckSceneManager finds (grand prize show, win and fail tips,
// the confirm window and its mask), the 30- and 580-diamond draw buttons and the way back.
using UnityEngine;

public static partial class Scenes
{
	static void LuckyDraw()
	{
		Build.Camera();
		GameObject root = Build.Obj("LuckScene");
		root.AddComponent<LuckSceneManager>();
		// The confirm opener grows its window from scale 0.
		root.AddComponent<ShowConfirmWindow>().ScaleFrom = Vector3.zero;
		Build.Texture("GrandPrixShow", root);
		Build.Label("GrandPrixName", root);
		Build.Label("GrandPrixFuntion", root);
		Build.Texture("Pic", Build.Obj("Tip", root));
		GameObject fail = Build.Obj("Fail", root);
		Build.Label("Text", fail);
		Build.Texture("Pic", fail);
		Build.Label("diamnum", root).gameObject.AddComponent<mTreasure>();
		// The mask's fade is added disabled, so nothing plays when the scene loads.
		Build.Sprite("Mask", root).gameObject.AddComponent<TweenAlpha>().enabled = false;
		GameObject win = Build.Obj("ConnConfirmWin", root);
		win.AddComponent<TweenScale>().enabled = false;
		GameObject cancel = Build.Button("Cancel", win, 0, -1, 2, 1);
		cancel.AddComponent<RefreshHaveClicked>();
		// Cancel shrinks the confirm window from scale 1 over 0.3 seconds.
		TweenLocalscaleChange close = cancel.AddComponent<TweenLocalscaleChange>();
		close.Contain = win;
		close.From = Vector3.one;
		close.mDuration = 0.3f;
		TweenAlphaChange fade = cancel.AddComponent<TweenAlphaChange>();
		// Found by name, so it depends on the Mask sprite having been made above; the fade starts
		// from alpha 1.
		fade.Contain = Engine.Find("Mask");
		fade.From = 1;
		fade.mDuration = 0.3f;
		// The three buttons sit in a row 3 units apart below the centre.
		Build.Button("LuckDraw", root, -3, -3, 2, 1).AddComponent<LuckDrawClick>();
		Build.Button("TimesDraw", root, 0, -3, 2, 1).AddComponent<TimesDrawBingo>();
		Build.Button("BackToMenu", root, 3, -3, 2, 1).AddComponent<BackToMenu>();
	}
}
