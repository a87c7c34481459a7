// The store test screen "OpenIAB-demo" (no script loads it): NewPay's and IabTest's OnGUI buttons,
// and an NGUI button that buys 60 diamonds through OpenIABForTest.
using UnityEngine;

public static partial class Scenes
{
	static void OpenIABDemo()
	{
		Build.Camera();
		Build.Obj("NewPay").AddComponent<NewPay>();
		Build.Obj("IabTest").AddComponent<IabTest>();
		OpenIABForTest buy = Build.Obj("Buy60", null, 0, -3).AddComponent<OpenIABForTest>();
		buy.SKU = "Sixty_Diamond";
		buy.DiamondNum = 60;
	}
}
