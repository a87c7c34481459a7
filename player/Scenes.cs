// The scene builders: each makes the objects, components and inspector values that the scripts of
// that scene find or read (Unity's scene files are not written).
using UnityEngine;

public static partial class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("Login", Login);
		Engine.RegisterScene("TransitScene", Transit);
		Engine.RegisterScene("Catoon", Catoon);
		Engine.RegisterScene("Menu", Menu);
		Engine.RegisterScene("Scene", Scene);
		Engine.RegisterScene("Run", Run);
		Engine.RegisterScene("Score", Score);
		Engine.RegisterScene("LuckyDraw", LuckyDraw);
		Engine.RegisterScene("TrainingBase", TrainingBase);
		Engine.RegisterScene("OpenIAB-demo", OpenIABDemo);
		Engine.RegisterScene("IabTest", IabTestScreen);
		Engine.RegisterScene("RockPaperScissors", RockPaperScissors);
	}

	/// <summary>
	/// The first scene: the guest button with its Tip and Return, the sign-in buttons, and the
	/// objects that parse the shop tables, download the avatars and keep the store's objects.
	/// </summary>
	static void Login()
	{
		Build.Camera();
		GameObject guest = Build.Button("Guest", null, 0, -2, 3, 1);
		guest.AddComponent<SFTouristModeButton>();
		Build.Button("Tip", guest, -2, 3, 3, 1);
		Build.Button("Return", guest, 2, 3, 2, 1);
		GameObject weibo = Build.Button("SignInWeibo", null, -3, -4, 2, 1);
		weibo.AddComponent<SFLoginIOS>().m_PlatForm = cn.sharesdk.unity3d.PlatformType.PlatformTypeSinaWeibo;
		GameObject login = Build.Obj("LoginManager");
		SetWhenLogin swl = login.AddComponent<SetWhenLogin>();
		swl.ClientInfo = Build.Text("ClientInfo");
		swl.IDForm = Build.Text("IDForm");
		login.AddComponent<SetInClient>();
		login.AddComponent<StartCo>();
		DontDestroyManager ddm = login.AddComponent<DontDestroyManager>();
		ddm.EventManager = Build.Prefab("EventManager");
		ddm.CallBack = Build.Prefab("CallBack");
	}

	static void Transit()
	{
		Build.Camera();
		Build.Obj("Transit").AddComponent<SFTransiteScene>();
	}

	/// <summary>
	/// The new account's cartoon: no script of it is in the game's scripts; CartoonEnd stands in
	/// for its end.
	/// </summary>
	static void Catoon()
	{
		Build.Camera().AddComponent<CartoonEnd>();
	}
}

/// <summary>
/// Stands in for the cartoon's end: once it has played, on to the training base through
/// TransitScene, as a guest's first launch goes (SFTouristModeButton.Login).
/// </summary>
public class CartoonEnd : MonoBehaviour
{
	public float length = 3;

	System.Collections.IEnumerator Start()
	{
		yield return new WaitForSeconds(length);
		SFTransiteScene.NextScene = "TrainingBase";
		Application.LoadLevel("TransitScene");
	}
}
