/*
 * Pays out the lucky draw. LuckDraw(type, value) adds an amount of "diamond", "heart" or "coin"
 * (negative to pay for a draw). Or it gives an item: "weapon", "armor", "hero", "pet" or
 * "vehicle", with value the item's nick in the shop table. Money goes into MyTreasure. A guest's
 * money is then saved through SFLocalBase; a signed-in player's is sent through SFNetBase. A won
 * item becomes owned where the markets read it: WepOwn/ArmOwn, or "P0" in the price tables. Its
 * *Change flag is set, so CheckChange puts a "new" mark on that market in the menu.
 * GetLuckDrawPic, GetLuckDrawInfo and LuckCheckWhetherExist describe a prize for LuckSceneManager.
 * The manager is made lazily on its own GameObject, as SFTipeManager is.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LuckdrawManager : MonoBehaviour
{
	public static bool ChaChange;
	public static bool PetChange;
	public static bool VehChange;
	public static bool WepChange;
	public static bool ArmChange;

	private static LuckdrawManager single;

	public static LuckdrawManager GetSingle()
	{
		if (!single)
		{
			GameObject obj = new GameObject("LuckdrawManager");
			obj.AddComponent<LuckdrawManager>();
			single = obj.GetComponent<LuckdrawManager>();
		}
		return single;
	}

	public void LuckDraw(string type, string value)
	{
		switch(type)
		{
		case "diamond":
			int diamond = int.Parse(value);
			if(SFPlayerDataManager.isTouristMode())
			{
				MyTreasure.mDiamond += diamond;
				SFLocalBase.GetSingle().SetDiamond(MyTreasure.mDiamond);
			}
			else
			{
				// BuyDiamond sends the old total plus the amount, so it goes before the local change.
				SFNetBase.GetManager().BuyDiamond(diamond);
				MyTreasure.mDiamond += diamond;
			}
			break;
		case "heart":
			MyTreasure.mHeart += int.Parse(value);
			if(SFPlayerDataManager.isTouristMode())
			{
				SFLocalBase.GetSingle().SetHeart(MyTreasure.mHeart);
			}
			else
			{
				SFNetBase.GetManager().SetHeart(MyTreasure.mHeart);
			}
			break;
		case "coin":
			MyTreasure.mCoin += int.Parse(value);
			if(SFPlayerDataManager.isTouristMode())
			{
				SFLocalBase.GetSingle().SetCoin(MyTreasure.mCoin);
			}
			else
			{
				// BuyGold sets the server's gold total; it runs on the net manager, which outlives
				// the scene.
				SFNetBase.GetManager().StartCoroutine(SFNetBase.GetManager().BuyGold(MyTreasure.mCoin));
			}
			break;
		default:
			GiveItem(type, value);
			break;
		}
		ShowTreasure();
	}

	/// <summary>
	/// An item already owned, or not in the shop, is not given twice.
	/// </summary>
	void GiveItem(string type, string detail)
	{
		if(LuckCheckWhetherExist(type, detail))
			return;
		int index = GetIndex(type, detail);
		bool tourist = SFPlayerDataManager.isTouristMode();
		switch(type)
		{
		case "weapon":
			ClientStaticArray.WepOwn.Add(index);
			WepChange = true;
			if(tourist)
				SFLocalBase.GetSingle().UpdateWeapon();
			else
				GetProduct("generalProp", SFNetBase.PropID("Weapon", index), (int)GeneralPropType.Weapon);
			// A weapon market already built in this scene gets the new tile at once.
			if(FindMyObject.Single() != null && FindMyObject.Single().WeaponViewInit.Grid.childCount > 0)
				FindMyObject.Single().WeaponViewInit.AddBox(ClientStaticArray.WepOwn.Count, "WepBox");
			break;
		case "armor":
			ClientStaticArray.ArmOwn.Add(index);
			ArmChange = true;
			if(tourist)
				SFLocalBase.GetSingle().UpdateArmor();
			else
				GetProduct("generalProp", SFNetBase.PropID("Armor", index), (int)GeneralPropType.Armor);
			if(FindMyObject.Single() != null && FindMyObject.Single().ArmorViewInit.Grid.childCount > 0)
				FindMyObject.Single().ArmorViewInit.AddBox(ClientStaticArray.ArmOwn.Count, "ArmBox");
			break;
		case "hero":
			ClientStaticArray.ChaPrice[index - 1] = "P0";
			ChaChange = true;
			if(tourist)
				SFLocalBase.GetSingle().BuyAHero(index);
			else
				GetProduct("general", index, -1);
			break;
		case "pet":
			ClientStaticArray.PetPrice[index - 1] = "P0";
			PetChange = true;
			if(tourist)
				SFLocalBase.GetSingle().BuyAPet(index);
			else
				GetProduct("pet", index, -1);
			break;
		case "vehicle":
			ClientStaticArray.VehPrice[index - 1] = "P0";
			VehChange = true;
			if(tourist)
				SFLocalBase.GetSingle().BuyAAirplane(index);
			else
				GetProduct("generalProp", SFNetBase.PropID("Vehicle", index), (int)GeneralPropType.AirCraft);
			break;
		}
	}

	/// <summary>
	/// The prize is free: GetProduct reports it with the coins the player still has.
	/// </summary>
	void GetProduct(string productType, int id, int propType)
	{
		SFNetBase.GetManager().StartCoroutine(SFNetBase.GetManager().GetProduct(productType, id, propType));
	}

	/// <summary>
	/// The item's 1-based place in its market, from its nick, or 0 when the shop has no such item.
	/// </summary>
	int GetIndex(string type, string detail)
	{
		Dictionary<string, int> dic = null;
		switch(type)
		{
		case "weapon": dic = SetWhenLogin.Wepdic; break;
		case "armor": dic = SetWhenLogin.Armdic; break;
		case "hero": dic = SetWhenLogin.Chadic; break;
		case "pet": dic = SetWhenLogin.Petdic; break;
		case "vehicle": dic = SetWhenLogin.Vehdic; break;
		}
		int index;
		if(dic != null && detail != null && dic.TryGetValue(detail, out index))
			return index;
		return 0;
	}

	string GetMarket(string type)
	{
		switch(type)
		{
		case "weapon": return "WeaponMarket";
		case "armor": return "ArmorMarket";
		case "hero": return "CharacterMarket";
		case "pet": return "PetMarket";
		case "vehicle": return "VehicleMarket";
		default: return null;
		}
	}

	/// <summary>
	/// Money can always be won. An item counts as had when it is owned, or when the shop has no
	/// such nick, so it is never offered.
	/// </summary>
	public bool LuckCheckWhetherExist(string type, string detail)
	{
		if(type == "diamond" || type == "heart" || type == "coin")
			return false;
		int index = GetIndex(type, detail);
		if(index == 0)
			return true;
		switch(type)
		{
		case "weapon": return Owns(ClientStaticArray.WepOwn, index);
		case "armor": return Owns(ClientStaticArray.ArmOwn, index);
		case "hero": return ClientStaticArray.ChaPrice[index - 1].ToString().StartsWith("P");
		case "pet": return ClientStaticArray.PetPrice[index - 1].ToString().StartsWith("P");
		default: return ClientStaticArray.VehPrice[index - 1].ToString().StartsWith("P");
		}
	}

	bool Owns(ArrayList own, int index)
	{
		for (int i = 0; i < own.Count; i++)
		{
			if(own[i].ToString() == index.ToString())
				return true;
		}
		return false;
	}

	/// <summary>
	/// Items show the picture their market shows; money shows its icon.
	/// </summary>
	public Texture2D GetLuckDrawPic(string type, string detail)
	{
		int index = GetIndex(type, detail);
		string path;
		switch(type)
		{
		case "weapon": path = "WepPic/" + index; break;
		case "armor": path = "ArmPic/" + index; break;
		case "hero": path = "ChaPic/" + index; break;
		case "pet": path = "PetPic/" + index + "/1"; break;
		case "vehicle": path = "VehPic/" + index; break;
		default: path = "UIPic/" + type; break;
		}
		return Resources.Load(path, typeof(Texture2D)) as Texture2D;
	}

	/// <summary>
	/// {name, description} from the item's market table; money gives {type, amount}.
	/// </summary>
	public string[] GetLuckDrawInfo(string type, string detail)
	{
		int index = GetIndex(type, detail);
		string market = GetMarket(type);
		if(market == null || index == 0)
			return new string[]{type, detail};
		string name = SetWhenLogin.c_jd[market][index - 1]["name"].ToString();
		string funtion = SetWhenLogin.c_jd[market][index - 1]["funtion"].ToString();
		return new string[]{name, funtion};
	}

	/// <summary>
	/// Updates the money labels ("coinnum", "diamnum", "heartnum") where the scene has them.
	/// </summary>
	void ShowTreasure()
	{
		SetTreasureText("coinnum", MyTreasure.mCoin);
		SetTreasureText("diamnum", MyTreasure.mDiamond);
		SetTreasureText("heartnum", MyTreasure.mHeart);
	}

	void SetTreasureText(string labelName, int amount)
	{
		GameObject label = GameObject.Find(labelName);
		if(label != null && label.GetComponent<mTreasure>() != null)
			label.GetComponent<mTreasure>().SetText(amount.ToString());
	}
}
