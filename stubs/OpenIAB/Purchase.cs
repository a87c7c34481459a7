// Stand-in for OpenIAB's (OnePF) Purchase and Inventory: a bought item and the items the store says the player owns.
using System.Collections.Generic;

namespace OnePF
{
	public class Purchase
	{
		public string ItemType { get; set; }
		public string OrderId { get; set; }
		public string PackageName { get; set; }
		public string Sku { get; set; }
		public long PurchaseTime { get; set; }
		public int PurchaseState { get; set; }
		public string DeveloperPayload { get; set; }
		public string Token { get; set; }
		public string AppstoreName { get; set; }

		public override string ToString()
		{
			return "SKU:" + Sku + ";orderId:" + OrderId + ";payload:" + DeveloperPayload + ";token:" + Token + ";store:" + AppstoreName;
		}
	}

	// The stand-in store sells nothing, so its inventory stays empty.
	public class Inventory
	{
		readonly Dictionary<string, Purchase> purchases = new Dictionary<string, Purchase>();

		public bool HasPurchase(string sku) { return purchases.ContainsKey(sku); }

		public Purchase GetPurchase(string sku)
		{
			Purchase p;
			return purchases.TryGetValue(sku, out p) ? p : null;
		}
	}
}
