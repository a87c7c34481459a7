// The prefabs of the Menu part: the market boxes (ChaBox, PetBox, VehBox, ClothBox), the weapon and
// armour tiles (WepBox, ArmBox) and their rows (HGrid), the food boxes (Foodbox) and the menu tips.
using UnityEngine;

public static partial class Prefabs
{
	static void RegisterMenu()
	{
		Engine.RegisterPrefab("ChaBox", () => Box<ShowMyAnim, RaiseButton>("ChaBox", false));
		Engine.RegisterPrefab("PetBox", () => Box<PetShow, PetRaise>("PetBox", false));
		Engine.RegisterPrefab("VehBox", () => Box<VehicleShow, VehBuyBtn>("VehBox", false));
		Engine.RegisterPrefab("ClothBox", () => Box<SpriteChange, ClothBuyButton>("ClothBox", true));
		Engine.RegisterPrefab("WepBox", () => Tile("WepBox"));
		Engine.RegisterPrefab("ArmBox", () => Tile("ArmBox"));
		Engine.RegisterPrefab("HGrid", () =>
		{
			GameObject go = Build.Obj("HGrid");
			go.AddComponent<UIGrid>().cellWidth = 2;
			return go;
		});
		Engine.RegisterPrefab("Foodbox", () =>
		{
			GameObject go = Build.Obj("Foodbox");
			go.AddComponent<GetFoodInfoPanel>();
			Build.Texture("texture", go);
			BuyButton<FoodBuyBtn>(go);
			return go;
		});
	}

	/// <summary>
	/// A market box: its state, click and data, the item's own click script, the picture, the
	/// lock and the buy button (a RaiseButton kind); a pet box also has its spirit bar.
	/// </summary>
	static GameObject Box<TShow, TBuy>(string name, bool cloth) where TShow : Component where TBuy : Component
	{
		GameObject go = Build.Obj(name);
		go.AddComponent<UISprite>();
		go.AddComponent<SpriteChange>();
		MarketItemClick mic = go.AddComponent<MarketItemClick>();
		mic.xoffset = 0.5f;
		mic.yoffset = 0.5f;
		if (cloth)
		{
			go.AddComponent<GetClothPanelInfo>();
		}
		else
		{
			go.AddComponent<GetPanelInfo>();
			go.AddComponent<TShow>();
		}
		Build.Texture("texture", go);
		Build.Obj("lock", go).SetActive(false);
		if (typeof(TBuy) == typeof(PetRaise))
		{
			GameObject spirit = Build.Obj("Spirit", go);
			Build.Obj("SpiritFG", spirit);
			Build.Label("SpiritLabel", spirit);
		}
		GameObject buy = BuyButton<TBuy>(go);
		if (typeof(TBuy) == typeof(PetRaise))
		{
			ShowFoodMarket sfm = buy.AddComponent<ShowFoodMarket>();
			sfm.FoodScaleFrom = Vector3.zero;
			sfm.FoodScaleTo = new Vector3(0.8f, 0.8f, 0.8f);
		}
		return go;
	}

	/// <summary>
	/// The "Buy" button of a box: the script, the dialog opener and its Price and PriceItem.
	/// </summary>
	static GameObject BuyButton<T>(GameObject box) where T : Component
	{
		GameObject buy = Build.Obj("Buy", box, 0, -0.6f);
		buy.AddComponent<T>();
		Scenes.Dialog(buy);
		Build.Label("Price", buy);
		Build.Sprite("PriceItem", buy);
		return buy;
	}

	/// <summary>
	/// A weapon or armour tile.
	/// </summary>
	static GameObject Tile(string name)
	{
		GameObject go = Build.Obj(name);
		go.AddComponent<WASpriteChange>();
		WAMarketItemClick c = go.AddComponent<WAMarketItemClick>();
		c.xoffset = 0.5f;
		c.yoffset = 0.5f;
		Build.Texture("texture", go);
		return go;
	}
}
