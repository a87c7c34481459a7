/*
 * Persists the player's local data in PlayerPrefs through a singleton created on demand. Owned
 * pets, airplanes, heroes, weapons, armor and cloth are kept as comma-separated strings. Selected
 * items, balances, hearts and score are kept as ints, and the heart timestamp is kept as a string
 * of Unix seconds. Buy methods append one entry to a stored list, Update methods rebuild a whole
 * list from ClientStaticArray, and Get methods split and parse the stored text. Buy methods and
 * the weapon and armor updates also save the coin and diamond balances from MyTreasure alongside
 * the list.
 */
using UnityEngine;

public class SFLocalBase : MonoBehaviour
{
	private static SFLocalBase localbase;
	//pets
	private int[] petIDList;
	private int[] petSpiritList;
	private int[] petExpList;
	//airplanes
	private int[] airIDList;
	//characters
	private int[] heroIDList;
	//weapon
	private int[] WepIDList;
	//armor
	private int[] ArmIDList;
	private string[]clothPairList;
	private string s_PetList = "PetList";
	private string s_AirList = "AirList";
	private string s_HeroList = "HeroList";
	private string s_PetSpiritList = "PetSpiritList";
	private string s_PetExperienceList = "PetExperienceList";
	private string s_HeroLevelList = "HeroLevelList";
	private string s_WeaponList = "WeaponList";
	private string s_ArmorList = "ArmorList";
	private string s_Heart = "Heart";
	private string s_Coin = "Coin";
	private string s_Diamond = "Diamond";
	private string s_ClothList = "ClothList";
	public static SFLocalBase GetSingle()
	{
		// Unity's overloaded null check also treats a destroyed instance as null, so a new
		// GameObject is made if the old one was destroyed, for example by a scene load.
		if (localbase == null)
		{
			GameObject gameobj = new GameObject();
			gameobj.AddComponent<SFLocalBase>();
			localbase = gameobj.GetComponent<SFLocalBase>();
		}
		return localbase;
	}
	//Pets
	public void BuyAPet(int id)
	{
		// Appends without checking for duplicates: a stored "3,7" becomes "3,7,9" for id 9, and
		// with nothing stored the list becomes "9".
		string _petlist = petList();
		if (!string.IsNullOrEmpty(_petlist))
		{
			_petlist = _petlist+","+id;
		}else
		{
			_petlist = string.Empty+id;
		}
		print(_petlist);
		SetCoin(MyTreasure.mCoin);
		SetDiamond(MyTreasure.mDiamond);	
		PlayerPrefs.SetString(s_PetList, _petlist);
	}

	public void UpdatePetsSpirit()
	{
		string _petspiritlist = string.Empty;
		// Rebuilds the whole list, so each stored position matches the same index in
		// ClientStaticArray.PetSpirit and can be read back by GetPetSpiritList.
		for (int i = 0; i < ClientStaticArray.PetSpirit.Count; i++) {
						if (!string.IsNullOrEmpty(_petspiritlist)) {
								_petspiritlist = _petspiritlist + "," + ClientStaticArray.PetSpirit[i].ToString ();
						} else {
								_petspiritlist = ClientStaticArray.PetSpirit[i].ToString ();
						}
				}
		PlayerPrefs.SetString(s_PetSpiritList, _petspiritlist);
		
	}

	public void UpdatePetsExperience()
	{
		string _petexperiencelist = string.Empty;
		// Same rebuild from ClientStaticArray.PetsStage, one entry per index, read back by
		// GetPetExperienceList.
		for (int i = 0; i < ClientStaticArray.PetsStage.Count; i++) {
			if (!string.IsNullOrEmpty(_petexperiencelist)) {
				_petexperiencelist = _petexperiencelist + "," + ClientStaticArray.PetsStage[i].ToString ();
			} else {
				_petexperiencelist = ClientStaticArray.PetsStage[i].ToString ();
			}
		}
		PlayerPrefs.SetString(s_PetExperienceList, _petexperiencelist);
	}

	public int[] GetPetList()
	{
		// With nothing stored, the cached field is returned as it was, which is null until a list
		// has been parsed once; a non-numeric entry makes int.Parse throw.
		string str = petList();
		if (!string.IsNullOrEmpty(str))
		{
			string[] strs = str.Split(new char[]{','});
			petIDList = new int[strs.Length];
			for (int j = 0; j < petIDList.Length; j++)
			{
				petIDList[j] = int.Parse(strs[j]);
			}
		}
		return petIDList;
	}

	public int[] GetPetSpiritList()
	{
		string str = petSpiritsList();
		if (!string.IsNullOrEmpty (str)) {
			string[] strs = str.Split(new char[]{','});
			petSpiritList = new int[strs.Length];
			for (int j = 0; j < petSpiritList.Length; j++)
			{
				petSpiritList[j] = int.Parse(strs[j]);
			}
		}
		return petSpiritList;
	}

	public int[] GetPetExperienceList()
	{
		string str = petExperienceList();
		if (!string.IsNullOrEmpty (str)) {
			string[] strs = str.Split(new char[]{','});
			petExpList = new int[strs.Length];
			for (int j = 0; j < petExpList.Length; j++)
			{
				petExpList[j] = int.Parse(strs[j]);
			}
		}
		return petExpList;
	}

	string petList()
	{
		return PlayerPrefs.GetString(s_PetList);
	}

	string petSpiritsList()
	{
		return PlayerPrefs.GetString(s_PetSpiritList);
	}

	string petExperienceList()
	{
		return PlayerPrefs.GetString(s_PetExperienceList);
	}

	public int GetPetChoseID()
	{
		// Returns 0 when no pet has been chosen, since GetInt defaults to 0 for a missing key.
		return PlayerPrefs.GetInt("local_Pet_ID");
	}

	public void ChosePet(int id)
	{
		print(id);
		PlayerPrefs.SetInt("local_Pet_ID", id);
	}

	//buy
	public void BuyAAirplane(int id)
	{
		// Same append rule as BuyAPet: no duplicate check, and the first entry has no leading
		// comma.
		string _airlist = airList();
		if (!string.IsNullOrEmpty(_airlist))
		{
			_airlist = _airlist+","+id;
		}else
		{
			_airlist = string.Empty+id;
		}
		print(_airlist);
		SetCoin(MyTreasure.mCoin);
		SetDiamond(MyTreasure.mDiamond);	
		PlayerPrefs.SetString(s_AirList, _airlist);
	}
	
	public int[] GetAirList()
	{
		string str = airList();
		if (!string.IsNullOrEmpty (str)) {
			string[] strs = str.Split(new char[]{','});
			airIDList = new int[strs.Length];
			for (int j = 0; j < airIDList.Length; j++)
				{
					airIDList[j] = int.Parse(strs[j]);
				}
			}
		return airIDList;
	}

	string airList()
	{
		return PlayerPrefs.GetString(s_AirList);
	}
	
	public int GetAirChoseID()
	{
		return PlayerPrefs.GetInt("local_Air_ID");
	}
	
	public void SetAirChoseID(int id)
	{
		PlayerPrefs.SetInt("local_Air_ID", id);
	}

	public void BuyAHero(int id)
	{
		// The hero list holds IDs only; levels are kept separately under HeroLevelList.
		string _herolist = heroList();
		if (!string.IsNullOrEmpty(_herolist))
		{
			_herolist = _herolist+","+id;
		}else
		{
			_herolist = string.Empty+id;
		}
		SetCoin(MyTreasure.mCoin);
		SetDiamond(MyTreasure.mDiamond);	
		PlayerPrefs.SetString(s_HeroList, _herolist);
	}

	public void UpdateHeroLevel()
	{
		string _heroLevelList = string.Empty;
		// Levels are written in ClientStaticArray.ChaLevel order; RaisePanelButton calls this
		// after a tourist-mode level-up.
		for (int i = 0; i < ClientStaticArray.ChaLevel.Count; i++) {
			if (!string.IsNullOrEmpty(_heroLevelList)) {
				_heroLevelList = _heroLevelList + "," + ClientStaticArray.ChaLevel[i].ToString ();
			} else {
				_heroLevelList = string.Empty+ClientStaticArray.ChaLevel[i].ToString ();
			}
		}
		PlayerPrefs.SetString(s_HeroLevelList, _heroLevelList);
	}

	public int[] GetHeroList()
	{
		string str = heroList();
		if (!string.IsNullOrEmpty(str))
		{
			string[] strs = str.Split(new char[]{','});
			heroIDList = new int[strs.Length];
			for (int j = 0; j < heroIDList.Length; j++)
			{
				heroIDList[j] = int.Parse(strs[j]);
			}
		}
		return heroIDList;
	}

	public int[] GetHeroLevelList()
	{
		// Unlike the other getters, this uses a local, so it returns null whenever nothing is
		// stored.
		int[] levelList = null;
		string str = heroLevelList();
		if (!string.IsNullOrEmpty(str))
		{
			string[] strs = str.Split(new char[]{','});
			levelList = new int[strs.Length];
			for (int j = 0; j < levelList.Length; j++)
			{
				levelList[j] = int.Parse(strs[j]);
			}
		}
		return levelList;
	}

	string heroList()
	{
		return PlayerPrefs.GetString(s_HeroList);
	}

	string heroLevelList()
	{
		return PlayerPrefs.GetString(s_HeroLevelList);
	}

	public int GetChoseHeroID()
	{
		// A missing key reads as 0, which maps to hero 1, so a player who never chose still gets
		// hero 1.
		if (PlayerPrefs.GetInt("local_Hero_ID") != 0) {
			return PlayerPrefs.GetInt ("local_Hero_ID");
				} else {
			return 1;
				}
	}
	
	public void SetChoseHeroID(int id)
	{
		PlayerPrefs.SetInt("local_Hero_ID", id);
	}

	//weapon
	public void UpdateWeapon()
	{
		string _weaponList = string.Empty;
		// Rebuilds the owned-weapon list from ClientStaticArray.WepOwn in index order.
		for (int i = 0; i < ClientStaticArray.WepOwn.Count; i++) {
			if (!string.IsNullOrEmpty(_weaponList)) {
				_weaponList = _weaponList + "," + ClientStaticArray.WepOwn[i];
			} else {
				_weaponList = string.Empty + ClientStaticArray.WepOwn[i];
			}
		}
		SetCoin(MyTreasure.mCoin);
		SetDiamond(MyTreasure.mDiamond);
		print(_weaponList);
		PlayerPrefs.SetString(s_WeaponList, _weaponList);
	}

	public int[] GetWeaponList()
	{
		string str = weaponList();
		if (!string.IsNullOrEmpty(str))
		{
			string[] strs = str.Split(new char[]{','});
			WepIDList = new int[strs.Length];
			for (int j = 0; j < WepIDList.Length; j++)
			{
				WepIDList[j] = int.Parse(strs[j]);
			}
		}
		return WepIDList;
	}
	
	string weaponList()
	{
		return PlayerPrefs.GetString(s_WeaponList);
	}
	
	public int GetChoseWeaponID()
	{
		return PlayerPrefs.GetInt("local_Weapon_ID");
	}

	public void SetChoseWeaponID(int id)
	{
		PlayerPrefs.SetInt("local_Weapon_ID", id);
	}

	//armor
	public void UpdateArmor()
	{
		string _armorList = string.Empty;
		// Same rebuild for armor from ClientStaticArray.ArmOwn.
		for (int i = 0; i < ClientStaticArray.ArmOwn.Count; i++) {
			if (!string.IsNullOrEmpty(_armorList)) {
				_armorList = _armorList + "," + ClientStaticArray.ArmOwn[i];
			} else {
				_armorList = string.Empty + ClientStaticArray.ArmOwn[i];
			}
		}
		SetCoin(MyTreasure.mCoin);
		SetDiamond(MyTreasure.mDiamond);
		print(_armorList);
		PlayerPrefs.SetString(s_ArmorList, _armorList);
	}

	public int[] GetArmorList()
	{
		string str = armorList();
		if (!string.IsNullOrEmpty(str))
		{
			string[] strs = str.Split(new char[]{','});
			ArmIDList = new int[strs.Length];
			for (int j = 0; j < ArmIDList.Length; j++)
			{
				ArmIDList[j] = int.Parse(strs[j]);
			}
		}
		return ArmIDList;
	}
	
	string armorList()
	{
		return PlayerPrefs.GetString(s_ArmorList);
	}
	
	public int GetChoseArmorID()
	{
		return PlayerPrefs.GetInt("local_Armor_ID");
	}

	public void SetChoseArmorID(int id)
	{
		PlayerPrefs.SetInt("local_Armor_ID", id);
	}

	public void SetHeart(int heart)
	{
		PlayerPrefs.SetInt(s_Heart, heart);
	}

	public int GetHeart()
	{
		// At 0 or below, the energy timer is shown and the stored value is returned. From 1 to 4,
		// the hearts regained since SetWantGameTime are added, capped at 5: 2 stored with 300 s
		// elapsed gives 2 + 2 = 4. At 5 or more, the value is returned unchanged. The result is
		// not written back to PlayerPrefs.
		int heart = PlayerPrefs.GetInt (s_Heart);
		if (heart <= 0) {
			CalculateHeart();
			SFEnergyTimer.GetTimer().Show();
				} 
		else if (heart < 5) {
			heart += CalculateHeart();
			print(heart);
			if (heart>5) {
				heart = 5;
			}
				}
		return heart;
	}

	public void SetCoin(int coin)
	{
		PlayerPrefs.SetInt(s_Coin, coin);
	}

	public int GetCoin()
	{
		return PlayerPrefs.GetInt(s_Coin);
	}
	
	public void SetDiamond(int diamond)
	{
		PlayerPrefs.SetInt(s_Diamond, diamond);
	}
	
	public int GetDiamond()
	{
		return PlayerPrefs.GetInt(s_Diamond);
	}

	//cloth
	public void BuyACloth(int hero, int cloth)
	{
		string _clothlist = clothList();
		// Each entry pairs hero and cloth with &, so hero 2 with cloth 3 gives "2&3", appended to
		// "1&1" as "1&1,2&3".
		string clothPair = hero+"&"+cloth;
		if (!string.IsNullOrEmpty(_clothlist))
		{
			_clothlist = _clothlist+","+clothPair;
		}else
		{
			_clothlist = clothPair;
		}
		print(_clothlist);
		SetCoin(MyTreasure.mCoin);
		SetDiamond(MyTreasure.mDiamond);	
		PlayerPrefs.SetString(s_ClothList, _clothlist);
	}
	
	public string[] GetClothList()
	{
		// Pairs come back as unparsed "hero&cloth" strings; with nothing stored, the cached field
		// is returned as it was.
		string str = clothList();
		if (!string.IsNullOrEmpty(str))
		{
			string[] strs = str.Split(new char[]{','});
			clothPairList = new string[strs.Length];
			for (int j = 0; j < strs.Length; j++)
			{
				clothPairList[j] = strs[j];
			}
		}
		return clothPairList;
	}
	
	string clothList()
	{
		return PlayerPrefs.GetString(s_ClothList);
	}
	
	public int GetChoseClothID()
	{
		// A missing choice reads as 0 and maps to cloth 1.
		if (PlayerPrefs.GetInt("local_Cloth_ID") != 0) {
			return PlayerPrefs.GetInt ("local_Cloth_ID");
				} else {
			return 1;
				}
	}
	
	public void SetChoseClothID(int id)
	{
		PlayerPrefs.SetInt("local_Cloth_ID", id);
	}

	public void SetWantGameTime()
	{
		// Stamps the current Unix time in seconds; CalculateHeart counts regained hearts from this
		// moment.
		PlayerPrefs.SetString("m_WantGameTime", SFNetBase.UnixTime().ToString());
	}
	
	/// <summary>
	/// Gets my want game time.
	/// </summary>
	/// <returns>seconds</returns>
	public long GetWantGameTime()
	{
		// PlayerPrefs has no long setter, so the time is kept as a string. With nothing stored,
		// the default "0" makes the elapsed time the whole Unix time, which CalculateHeart caps at
		// 5.
		return long.Parse(PlayerPrefs.GetString("m_WantGameTime", "0"));
	}

	int CalculateHeart()
	{
		long elapsed = SFNetBase.UnixTime() - GetWantGameTime();
		// One heart per full 120 seconds, so 250 s gives 2, and the cap keeps the count at 5 or
		// fewer.
		int hearts = (int)(elapsed/120);
		if (hearts>5)
		{
			hearts = 5;
		}
		print(elapsed);
		return hearts;
	}

	//Score
	public int GetScore ()
	{
		// Returns 0 until a score has been set.
		return PlayerPrefs.GetInt("Score");
	}
	
	public void SetScore (int s)
	{
		PlayerPrefs.SetInt("Score", s);
	}
}
