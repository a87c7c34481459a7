/*
 * Shows prizes one at a time, in the order pets, weapons, armours. Name lists come from
 * SFSprizeManager, and any category whose list is null is skipped. type selects the Resources
 * folder (0 pets, 1 weapons, 2 armours) and index walks the current list. Each Next call destroys
 * the shown prize and spawns the next prefab, with a light and a button parented to it. When a
 * list runs out, Next moves to the next category and calls itself again. Once type passes 2,
 * nothing more is spawned.
 */
using UnityEngine;

public class SFSprizePoper : MonoBehaviour
{
	private GameObject m_SprizePrefab;
	public GameObject m_Light;
	public GameObject m_Button;
	private static SFSprizePoper m_Poper;
	private string[] list;
	private int type;
	private int index;
	private GameObject m_SprizeNow;

	void Start ()
	{
		// This must run before Next so that list and type already name the first category that has
		// a list.
		PopPet();
		// getManager returns null until this Start has run.
		m_Poper = GetComponent<SFSprizePoper>();
		Next();
	}

	public static SFSprizePoper getManager()
	{
		return m_Poper;
	}

	private void PopPet()
	{
		list = SFSprizeManager.GetManager().GetPat();
		// A null list falls through to weapons and then to armours, setting type to match the list
		// that was loaded.
		if(list == null)
		{
			type = 1;
			PopWeapon();
		}
	}

	private void PopWeapon()
	{
		list = SFSprizeManager.GetManager().GetSprizeWeapon();
		if(list == null)
		{
			type = 2;
			PopArmour();
		}
	}

	private void PopArmour()
	{
		list = SFSprizeManager.GetManager().GetSprizeArmour();
	}

	public void Next()
	{
		if(m_SprizeNow)
		{
			Destroy(m_SprizeNow);
		}
		if(list != null)
		{
			if(index < list.Length)
			{
				switch(type)
				{
				case 0:
					m_SprizePrefab = Resources.Load("Prefabs/Sprizes/Pats/"+list[index]) as GameObject;
					break;
				case 1:
					m_SprizePrefab = Resources.Load("Prefabs/Sprizes/Weapons/"+list[index]) as GameObject;
					break;
				case 2:
					m_SprizePrefab = Resources.Load("Prefabs/Sprizes/Armours/"+list[index]) as GameObject;
					break;
				}
				// If the prefab is missing, nothing is shown for this call, but index still
				// advances.
				if(m_SprizePrefab)
				{
					m_SprizeNow = Instantiate(m_SprizePrefab,this.transform.position ,this.transform.rotation) as GameObject;
					GameObject sprizeLight = Instantiate(m_Light,m_SprizeNow.transform.position,Quaternion.identity) as GameObject;
					// The button is placed 2 units below the prize. Both spawned objects are
					// parented to the prize, so they are destroyed with it.
					GameObject btn = Instantiate(m_Button,m_SprizeNow.transform.position - Vector3.up * 2 ,Quaternion.identity) as GameObject;
					sprizeLight.transform.parent = m_SprizeNow.transform;
					btn.transform.parent = m_SprizeNow.transform;
					m_SprizeNow.AddComponent<SFScaleToShow>();
				}
				index++;
			}else
			{
				// Current list is used up: index resets, the next category's list is loaded, and
				// Next recurses. An empty list skips straight through this branch.
				index = 0;
				type++;
				if(type == 1)
				{
					PopWeapon();
				}
				if(type == 2)
				{
					PopArmour();
				}
				// After armours, type becomes 3 and the recursion stops.
				if(type <= 2)
				{
					Next();
				}
			}

		}
	}
}
