/*
 * Provides a lazily created singleton holding a fixed table of six hero entries. GetListManager
 * builds a persistent holder object on first use and fills the table. MappingTheListFromServer
 * then looks up each server record's id in that table and copies the name, level and chosen model
 * names into new SFHeroData components. Every record is a component added to the manager's own
 * object.
 */
using UnityEngine;

public class SFMappingList : MonoBehaviour {

	private SFHeroData[] m_PlayerHeroList;
	/// <summary>
	/// Indexed by server hero id, so ids must be 0..5 or the lookups throw.
	/// </summary>
	private SFHeroData[] m_Hero = new SFHeroData[6];
	private string[] WeaponList = new string[10]{"LDQ", "QLYYD", "ZBSM", "FTHJ", "CXSGJ", "MFS", "TQ", "GQ", "XTD", "GD"};
	private string[] Armour = new string[5]{"TJ", "TJ", "YJ", "JJ", "LLJ"};
	private string HeroSelected;

	private static SFMappingList m_ListManager;

	/// <summary>
	/// The AddComponent loop must run before the filler methods, which write into fixed slots, so
	/// their call order does not matter.
	/// </summary>
	private void SFInitialize()
	{
		for (int i = 0; i < m_Hero.Length; i++)
		{
			m_Hero[i] = gameObject.AddComponent<SFHeroData>();
		}
		XiaoY();
		ZhaoYun();
		GuanYu();
		ZhangFei();
		LvBu();
		DiaoChan();
	}

	/// <summary>
	/// Unity's overloaded null check also rebuilds the manager if its object was destroyed.
	/// </summary>
	public static SFMappingList GetListManager()
	{
		if( !m_ListManager )
		{
			GameObject holder = new GameObject("MappingListManager");
			holder.AddComponent<SFMappingList>();
			m_ListManager = holder.GetComponent<SFMappingList>();
			m_ListManager.SFInitialize();
			DontDestroyOnLoad(holder);
		}

		return m_ListManager;
	}
	/// <summary>
	/// modelUsingID and each modelList value index a hero's two-entry model array, so they must be
	/// 0 or 1. A repeated call adds new components without removing the old ones.
	/// </summary>
	public void MappingTheListFromServer(SFHeroDataFromServer[] list)
	{
		m_PlayerHeroList = new SFHeroData[list.Length];
		for (int i = 0; i < list.Length; i++)
		{
			int id = list[i].id;
			m_PlayerHeroList[i] = gameObject.AddComponent<SFHeroData>();
			m_PlayerHeroList[i].m_Model = new string[list[i].modelList.Length];
			m_PlayerHeroList[i].m_HeroName = m_Hero[id].m_HeroName;
			m_PlayerHeroList[i].m_ModelSelect = m_Hero[id].m_Model[list[i].modelUsingID];
			m_PlayerHeroList[i].m_Level = list[i].level;
			for(int j=0; j< list[i].modelList.Length; j++)
			{
				m_PlayerHeroList[i].m_Model[j] = m_Hero[id].m_Model[list[i].modelList[j]];
			}
		}
	}

	/// <summary>
	/// Stores the hero's name rather than the id.
	/// </summary>
	public void SetSelectedHeroID(int id)
	{
		HeroSelected = m_Hero[id].m_HeroName;
	}

	public string GetSelectedHeroName()
	{
		return HeroSelected;
	}

	public SFHeroData[] GetPlayerHeroList()
	{
		return m_PlayerHeroList;
	}

	private void XiaoY()
	{
		m_Hero[0].m_HeroName = "XY";
		string[] Model = new string[2]{"", "XS"};
		m_Hero[0].m_Model = Model;
	}

	private void ZhaoYun()
	{
		m_Hero[1].m_HeroName = "ZY";
		string[] Model = new string[2]{"", "DG"};
		m_Hero[1].m_Model = Model;
	}

	private void GuanYu()
	{
		m_Hero[2].m_HeroName = "GY";
		string[] Model = new string[2]{"", "SJ"};
		m_Hero[2].m_Model = Model;
	}

	private void ZhangFei()
	{
		m_Hero[3].m_HeroName = "ZF";
		string[] Model = new string[2]{"", "MK"};
		m_Hero[3].m_Model = Model;
	}

	private void DiaoChan()
	{
		m_Hero[4].m_HeroName = "DC";
		string[] Model = new string[2]{"", "HGF"};
		m_Hero[4].m_Model = Model;
	}

	private void LvBu()
	{
		m_Hero[5].m_HeroName = "LB";
		string[] Model = new string[2]{"", "DS" };
		m_Hero[5].m_Model = Model;
	}
}
