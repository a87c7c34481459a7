using UnityEngine;
using System.Collections;

/// <summary>
/// Keeps the prizes of a run for SFSprizePoper. Every boss knocked out wins one thing the player
/// does not own yet, drawn at random from all the pets, weapons and armours of the shop tables. The
/// prize is owned at once: marked in ClientStaticArray and saved locally in tourist mode, or sent
/// to the game server as a purchase that leaves the coins as they are.
/// </summary>
public class SFSprizeManager : MonoBehaviour {

    ArrayList m_Pats = new ArrayList();
    ArrayList m_Weapons = new ArrayList();
    ArrayList m_Armours = new ArrayList();
    int m_KoNotPaid;

    static SFSprizeManager manager;

    /// <summary>
    /// Kept across scene loads, since the prizes of a run are shown in the next scene.
    /// </summary>
    public static SFSprizeManager GetManager()
    {
        if (!manager)
        {
            GameObject host = new GameObject("SprizeManager");
            host.AddComponent<SFSprizeManager>();
            manager = host.GetComponent<SFSprizeManager>();
            DontDestroyOnLoad(host);
        }
        return manager;
    }

    public void Clean()
    {
        m_Pats.Clear();
        m_Weapons.Clear();
        m_Armours.Clear();
        m_KoNotPaid = 0;
    }

    /// <summary>
    /// Counts the knockout; GetKoBossWealth then pays it out.
    /// </summary>
    public void KoABoss(int id)
    {
        m_KoNotPaid++;
    }

    public void GetKoBossWealth()
    {
        for (; m_KoNotPaid > 0; m_KoNotPaid--)
        {
            DrawPrize();
        }
    }

    public string[] GetPat()
    {
        return ToNames(m_Pats);
    }

    public string[] GetSprizeWeapon()
    {
        return ToNames(m_Weapons);
    }

    public string[] GetSprizeArmour()
    {
        return ToNames(m_Armours);
    }

    /// <summary>
    /// An empty list is null, which SFSprizePoper skips.
    /// </summary>
    string[] ToNames(ArrayList list)
    {
        if (list.Count == 0)
        {
            return null;
        }
        return (string[])list.ToArray(typeof(string));
    }

    /// <summary>
    /// Each candidate is {kind, 0-based shop row}: 0 pet, 1 weapon, 2 armour. Nothing is won when
    /// the tables are not loaded or everything is owned.
    /// </summary>
    void DrawPrize()
    {
        ArrayList pool = new ArrayList();
        for (int i = 0; i < ClientStaticArray.PetFlag.Count; i++)
        {
            if (ClientStaticArray.PetPrice[i].ToString() != "P0")
            {
                pool.Add(new int[] {0, i});
            }
        }
        for (int i = 0; i < ClientStaticArray.WepFlag.Count; i++)
        {
            if (!IsOwned(ClientStaticArray.WepOwn, i + 1))
            {
                pool.Add(new int[] {1, i});
            }
        }
        for (int i = 0; i < ClientStaticArray.ArmFlag.Count; i++)
        {
            if (!IsOwned(ClientStaticArray.ArmOwn, i + 1))
            {
                pool.Add(new int[] {2, i});
            }
        }
        if (pool.Count == 0)
        {
            return;
        }
        int[] prize = (int[])pool[Random.Range(0, pool.Count)];
        int row = prize[1];
        bool tourist = SFPlayerDataManager.isTouristMode();
        switch (prize[0])
        {
        case 0:
            ClientStaticArray.PetPrice[row] = "P0";
            m_Pats.Add(ClientStaticArray.PetFlag[row].ToString());
            if (tourist)
            {
                SFLocalBase.GetSingle().BuyAPet(row + 1);
            }
            else
            {
                // A pet's id is its 1-based shop row.
                StartCoroutine(SFNetBase.GetManager().GetProduct("pet", row + 1, -1));
            }
            break;
        case 1:
            ClientStaticArray.WepOwn.Add(row + 1);
            m_Weapons.Add(ClientStaticArray.WepFlag[row].ToString());
            if (tourist)
            {
                SFLocalBase.GetSingle().UpdateWeapon();
            }
            else
            {
                // Prop type 2 is a weapon, as the login reply marks them.
                StartCoroutine(SFNetBase.GetManager().GetProduct("generalProp", SFNetBase.PropID("Weapon", row + 1), 2));
            }
            break;
        case 2:
            ClientStaticArray.ArmOwn.Add(row + 1);
            m_Armours.Add(ClientStaticArray.ArmFlag[row].ToString());
            if (tourist)
            {
                SFLocalBase.GetSingle().UpdateArmor();
            }
            else
            {
                StartCoroutine(SFNetBase.GetManager().GetProduct("generalProp", SFNetBase.PropID("Armor", row + 1), 1));
            }
            break;
        }
    }

    bool IsOwned(ArrayList own, int no)
    {
        for (int i = 0; i < own.Count; i++)
        {
            if (own[i].ToString() == no.ToString())
            {
                return true;
            }
        }
        return false;
    }
}
