using UnityEngine;

/// <summary>
/// Click on a weapon or armour tile. The tile's number ("Box4" gives 4) indexes the owned list
/// (ClientStaticArray.WepOwn or ArmOwn), whose entry is the item's 1-based place in the market.
/// The view the tile sits under decides which of the two is chosen.
/// </summary>
public class WAMarketItemClick : MonoBehaviour {
    public float xoffset;
    public float yoffset;

    [HideInInspector]
    public Transform checkmark;
    [HideInInspector]
    public Transform WepGrid;
    [HideInInspector]
    public Transform ArmGrid;

    WASpriteChange sc;
    UILabel WAIntro;

    int index;

    void Start()
    {
        sc = transform.GetComponent<WASpriteChange>();
        index = int.Parse(transform.name.Substring(3, transform.name.Length - 3));
    }

    void OnClick()
    {
        // Found on the first click, when the market and its introduction label are showing.
        if (WAIntro == null)
        {
            WAIntro = GameObject.Find("WAIntroduction").GetComponent<UILabel>();
        }

        if (transform.IsChildOf(WepGrid))
        {
            // Clicking the chosen weapon again clears the choice: WepChoice 0 means none.
            if (sc.ismine)
            {
                checkmark.gameObject.SetActive(false);
                MarketItem.WepChoice = 0;
                WAIntro.text = string.Empty;
            }
            else
            {
                checkmark.gameObject.SetActive(true);
                checkmark.position = new Vector3(transform.position.x + xoffset, transform.position.y + yoffset, transform.position.z);
                MarketItem.WepChoice = int.Parse(ClientStaticArray.WepOwn[index - 1].ToString());
                WAIntro.text = SetWhenLogin.c_jd["WeaponMarket"][MarketItem.WepChoice - 1]["funtion"].ToString();
            }
            SFNetBase.GetManager().Weapon_ChoseDataLocal(MarketItem.WepChoice);
        }
        else if (transform.IsChildOf(ArmGrid))
        {
            // Same toggle rule: ArmChoice 0 means no armour.
            if (sc.ismine)
            {
                checkmark.gameObject.SetActive(false);
                MarketItem.ArmChoice = 0;
                WAIntro.text = string.Empty;
            }
            else
            {
                checkmark.gameObject.SetActive(true);
                checkmark.position = new Vector3(transform.position.x + xoffset, transform.position.y + yoffset, transform.position.z);
                MarketItem.ArmChoice = int.Parse(ClientStaticArray.ArmOwn[index - 1].ToString());
                WAIntro.text = SetWhenLogin.c_jd["ArmorMarket"][MarketItem.ArmChoice - 1]["funtion"].ToString();
            }
            SFNetBase.GetManager().Armour_ChoseDataLocal(MarketItem.ArmChoice);
        }
    }
}
