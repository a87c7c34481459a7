// Stand-in for the OpenIAB store plug-in (OnePF): the store is always reachable, the inventory is always empty
// and every purchase fails as unpaid. Answers come at once through OpenIABEventManager's events.
using System;
using System.Collections.Generic;

namespace OnePF
{
	public class Options
	{
		public Dictionary<string, string> storeKeys = new Dictionary<string, string>();
	}

	public static class OpenIAB
	{
		public static void init(Options options)
		{
			OpenIABEventManager.RaiseBillingSupported();
		}

		public static void queryInventory()
		{
			OpenIABEventManager.RaiseQueryInventorySucceeded(new Inventory());
		}

		// Nothing is ever paid here: the buyer backs out at the pay screen.
		public static void purchaseProduct(string sku, string developerPayload)
		{
			OpenIABEventManager.RaisePurchaseFailed(-1005, "User canceled: " + sku + " not paid");
		}

		// The stand-in keeps no ledger: it takes back any purchase it is handed.
		public static void consumeProduct(Purchase purchase)
		{
			if (purchase == null || string.IsNullOrEmpty(purchase.Sku)) OpenIABEventManager.RaiseConsumePurchaseFailed("No purchase to consume");
			else OpenIABEventManager.RaiseConsumePurchaseSucceeded(purchase);
		}
	}

	// The store's events, fired by OpenIAB's answers above; none of them ever reports a paid purchase.
	public static class OpenIABEventManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<Inventory> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<Purchase> purchaseSucceededEvent;
		public static event Action<int, string> purchaseFailedEvent;
		public static event Action<Purchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		internal static void RaiseBillingSupported() { if (billingSupportedEvent != null) billingSupportedEvent(); }
		internal static void RaiseQueryInventorySucceeded(Inventory inventory) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(inventory); }
		internal static void RaisePurchaseFailed(int code, string error) { if (purchaseFailedEvent != null) purchaseFailedEvent(code, error); }
		internal static void RaiseConsumePurchaseSucceeded(Purchase purchase) { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(purchase); }
		internal static void RaiseConsumePurchaseFailed(string error) { if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error); }
	}
}
