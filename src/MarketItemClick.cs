/*
 * Handles a click on one market box. Unless the box is locked or unbuyable, it shows the shared
 * checkmark and finds which of the four views the box sits under. It then updates the matching
 * static choice in MarketItem, the intro and title labels, the preview picture and the local
 * selection on the SFNetBase manager. The box's number comes from its object name.
 * MarketViewInit.LoadBox fills in the checkmark and grid references when it creates the box.
 */
using UnityEngine;

public class MarketItemClick : MonoBehaviour {
    /// <summary>
    /// Added to the clicked box's world x and y to place the checkmark beside that box; z is kept.
    /// </summary>
    public float xoffset;
    public float yoffset;

    UILabel MarketIntro;

    /// <summary>
    /// Shared by every box in the grid, so moving it for one box moves it away from the previous
    /// one.
    /// </summary>
    [HideInInspector]
    public Transform checkmark;
    /// <summary>
    /// While this or unbuy is true, OnClick does nothing at all.
    /// </summary>
    [HideInInspector]
    public bool lockin = false;
    [HideInInspector]
    public bool unbuy = false;
    SpriteChange sc;

    GetPanelInfo mPanelInfo;

    int index;
    

    /// <summary>
    /// OnClick tests these grids in the order character, pet, vehicle, cloth, and the first one
    /// containing this box wins.
    /// </summary>
    [HideInInspector]
    public Transform ChaGrid;
    [HideInInspector]
    public Transform PetGrid;
    [HideInInspector]
    public Transform VehGrid;
    [HideInInspector]
    public Transform ClothGrid;

    void Start()
    {
        sc = transform.GetComponent<SpriteChange>();
        mPanelInfo = transform.GetComponent<GetPanelInfo>();
        // The name must be three characters followed by an integer, or Parse throws; for example
        // "Box12" gives index 12, which is 1-based like the names MarketViewInit assigns.
        index = int.Parse(transform.name.Substring(3, transform.name.Length - 3));
    }

    Texture2D LoadPic(string path)
    {
        // Gives null when no Texture2D exists at the path, leaving the target texture empty.
        return Resources.Load(path, typeof(Texture2D)) as Texture2D;
    }

    void OnClick()
    {
        if (!lockin && !unbuy)
        {
            // The checkmark is shown before the ownership checks, so the early returns below still
            // leave it visible at its old position.
            if (!checkmark.gameObject.activeSelf)
            {
                checkmark.gameObject.SetActive(true);
            }

            if (transform.IsChildOf(ChaGrid))
            {
                // An owned character changes nothing; the checkmark stays where it was.
                if (sc.ismine) return;
                checkmark.position = new Vector3(transform.position.x + xoffset, transform.position.y + yoffset, transform.position.z);

                ChangeHeroComplete();
            }
            else if (transform.IsChildOf(PetGrid))
            {
                // Clicking an owned pet clears the pet selection: it hides the checkmark, stores 0
                // as the choice, empties both labels and sends 0 to the manager.
                if (sc.ismine)
                {
                    checkmark.gameObject.SetActive(false);
                    MarketItem.PetChoice = 0;
                    StaticObject.Introduction.text = string.Empty;
                    StaticObject.TitleName.text = string.Empty;
                    SFNetBase.GetManager().Pet_ChoseDataLocal(0);
                }
                else
                {
                    checkmark.position = new Vector3( transform.position.x + xoffset, transform.position.y + yoffset, transform.position.z);
                    MarketItem.PetChoice = index;
                    StaticObject.Introduction.text = mPanelInfo.GetIntroduction();
                    StaticObject.TitleName.text = mPanelInfo.GetName();

                    //宠物图片在显示区显示
                    string PetState = ClientStaticArray.PetState[index - 1].ToString();
                    // Index is 1-based, so the pet arrays are read at index - 1; for example, pet
                    // 3 with state 2 loads "PetPic/3/2".
                    string PetPath = "PetPic/" + MarketItem.PetChoice + "/" + PetState;
                    StaticObject.ShowPic.mainTexture = LoadPic(PetPath);
                    StaticObject.ShowPic.MakePixelPerfect();
                    string Petlevel = ClientStaticArray.PetsLevel[index - 1].ToString();
                    // The level-based scale replaces the pixel-perfect size set just above, so
                    // these two steps must stay in this order.
                    StaticObject.ShowPic.transform.localScale = UpdatePetPic.GetPetScale(int.Parse(Petlevel));

                    SFNetBase.GetManager().Pet_ChoseDataLocal(index);
                }
            }
            else if (transform.IsChildOf(VehGrid))
            {
                // Same deselect rule as for pets, using the vehicle choice and the aircraft call.
                if (sc.ismine)
                {
                    checkmark.gameObject.SetActive(false);
                    MarketItem.VehChoice = 0;
                    StaticObject.Introduction.text = string.Empty;
                    StaticObject.TitleName.text = string.Empty;
                    SFNetBase.GetManager().aircraft_ChoseDataLocal(0);
                }
                else
                {
                    checkmark.position = new Vector3(transform.position.x + xoffset, transform.position.y + yoffset, transform.position.z);
                    MarketItem.VehChoice = index;
                    StaticObject.Introduction.text = mPanelInfo.GetIntroduction();
                    StaticObject.TitleName.text = mPanelInfo.GetName();

                    //飞行器图片在显示器显示
                    string VehPath = "VehPic/" + MarketItem.VehChoice;
                    StaticObject.ShowPic.mainTexture = LoadPic(VehPath);
                    StaticObject.ShowPic.MakePixelPerfect();
                    // A fixed 1.5 scale overrides the pixel-perfect size, with z set to 0.
                    StaticObject.ShowPic.transform.localScale = new Vector3(1.5f, 1.5f, 0f);

                    SFNetBase.GetManager().aircraft_ChoseDataLocal(index);
                }
            }
            else if (transform.IsChildOf(ClothGrid))
            {
                // An owned outfit changes nothing further.
                if (sc.ismine) return;
                checkmark.position = new Vector3(transform.position.x + xoffset, transform.position.y + yoffset, transform.position.z);
                MarketItem.ClothChoice = index;
                
                //人物展示
                string ChaPath = "ChaShowPic/" + MarketItem.ChaChoice + "/" + MarketItem.ClothChoice;
                // The path combines the current character and outfit, for example character 2 with
                // outfit 3 gives "ChaShowPic/2/3"; this picture goes to StaticPic.ChaPic, not
                // ShowPic.
                StaticPic.ChaPic.mainTexture = LoadPic(ChaPath);
                StaticPic.ChaPic.MakePixelPerfect();
                StaticPic.ChaPic.transform.localScale = new Vector3(1.5f, 1.5f, 0f);

                SFNetBase.GetManager().Cloth_ChoseDataLocal(MarketItem.ClothChoice);
            }
            
        }
    }

    /// <summary>
    /// 英雄更换
    /// </summary>
    public void ChangeHeroComplete()
    {
        // Choosing a hero resets the outfit to 1, so later ChaShowPic paths start from that hero's
        // first outfit; the preview picture is not changed here.
        MarketItem.ChaChoice = index;
        MarketItem.ClothChoice = 1;
        StaticObject.Introduction.text = mPanelInfo.GetIntroduction();
        StaticObject.TitleName.text = mPanelInfo.GetName();

        SFNetBase.GetManager().Hero_ChoseDateLocal(index);
    }


}
