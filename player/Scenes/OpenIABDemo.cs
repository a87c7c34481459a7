// The store test screens (no script loads them): "OpenIAB-demo" with NewPay's OnGUI button and an
// NGUI button that buys 60 diamonds through OpenIABForTest, and "IabTest", IabTest's debug screen
// that goes back to OpenIAB-demo.
using UnityEngine;

public static partial class Scenes
{
	static void OpenIABDemo()
	{
		Build.Camera();
		Build.Obj("NewPay").AddComponent<NewPay>();
		OpenIABForTest buy = Build.Obj("Buy60", null, 0, -3).AddComponent<OpenIABForTest>();
		buy.SKU = "Sixty_Diamond";
		buy.DiamondNum = 60;
	}

	static void IabTestScreen()
	{
		Build.Camera();
		Build.Obj("IabTest").AddComponent<IabTest>();
	}
}
