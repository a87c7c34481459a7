/*
 * Singleton created on first use and kept across scene loads; it carries the player's choices and
 * last-run results between scenes. Role level, pet level, tourist mode and the music switch are
 * static fields, so they hold one value for all instances. Diamonds add up through SetDiamond
 * until Clean resets them, while every other setter overwrites its value.
 */
using UnityEngine;

public class SFPlayerDataManager : MonoBehaviour {
	
	string m_patName = string.Empty;
	string m_roleName = "XY";
	string m_modelName = string.Empty;
	string m_weapon = string.Empty;
	string m_armor = string.Empty;
	string m_transportation = string.Empty;
	
	static int m_RoleLevel;
	static int m_PatLevel;

	private int m_PlayerScore;
	private int m_PlayerCoinFromGame;
	private int m_PlayerDist;
	private int m_DiamondFromGame;
	private int[] beatedBossIDList;
	

	private static SFPlayerDataManager m_Manager;
	
	static bool isTourist;
	
	static bool playBGMusic = true;
	public static bool isFirstTime = false;
	public static SFPlayerDataManager DataManager()
	{
		// Unity's null check also treats a destroyed manager as missing, so a fresh object and
		// component are made.
		if(!m_Manager)
		{
			GameObject obj = new GameObject("PlayerDataManager");
			obj.AddComponent<SFPlayerDataManager>();
			m_Manager= obj.GetComponent<SFPlayerDataManager>();
			DontDestroyOnLoad(obj);
		}
		return m_Manager;
	}
	
	
	public void SetPlayerRole(string name,string fashion,int level,string weapon,string armor,string transportation)
	{
		m_roleName = name;
		m_modelName = fashion;
		// The level goes into a static field, shared by every instance.
		m_RoleLevel = level;//虚设的
		m_weapon = weapon;
		m_armor = armor;
		m_transportation = transportation;
	}
	
	public void SetPlayerPat(string name,int level)
	{
		m_patName = name;
		m_PatLevel = level;
	}
	
	
	public void SetDist(int dist)
	{
		m_PlayerDist = dist;
	}
	
	public void SetPlayerScore(int score)
	{
		m_PlayerScore = score;
	}
	public void SetPlayerCoin(int coin)
	{
		m_PlayerCoinFromGame = coin;
	}
	
	public void SetBeatBossList(int[] list)
	{
		beatedBossIDList = list;
	}
	
	public void SetDiamond(int diamond)
	{
		// Calls with 3 and then 5 leave 8 until Clean runs.
		m_DiamondFromGame += diamond;
	}
	
	public int[] GetKoBossList()
	{
		return beatedBossIDList;
	}
	
	public string GetPlayerRoleName()
	{
		// Role XY with model A gives XY/XYA. With the default empty model it gives XY/XY.
		return m_roleName +"/"+m_roleName+m_modelName;
	}
	
	public string GetPlayerPatName()
	{
		return m_patName;
	}
	public int GetRoleLevel()
	{
		return m_RoleLevel;
	}
	
	public string GetWeaponName()
	{
		return m_weapon;	
	}
	public string GetArmorName()
	{
		return m_armor;	
	}
	public int GetPatLevel()
	{
		return m_PatLevel;
	}
	public int GetScore()
	{
		return m_PlayerScore;
	}
	public int GetCoin()
	{
		
		return m_PlayerCoinFromGame;
	}
	public int GetDist()
	{
		return m_PlayerDist;
	}
	public int[] GetBeatedBossList()
	{
		// Returns the stored array itself, the same one GetKoBossList returns, so changes made by
		// callers show up here too.
		return beatedBossIDList;
	}
	public string GetTransportationName()
	{
		return m_transportation;
	}
	
	public int GetDiamond()
	{
		return m_DiamondFromGame;
	}
	
	//游客模式 
	public static void TouristMode()
	{
		isTourist = true;
		
	}
	public static bool isTouristMode()
	{
		return isTourist;
	}
	
	
	
	public static void MusicSwitcher(bool on)
	{
		playBGMusic = on;
	}
	public static bool NeedBGMusic()
	{
		return playBGMusic;
	}
	
	public void Clean()
	{
		m_DiamondFromGame = 0;
	}
	
}
