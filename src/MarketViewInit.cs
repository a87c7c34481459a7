/*
 * Fills a UIGrid with market boxes made from a prefab, giving each a numbered name, a picture, a
 * scale and a rotation. It wires the shared checkmark and the four view transforms into each box's
 * SpriteChange and MarketItemClick. Pictures come from Resources folders chosen by the prefab
 * name, and cloth pictures depend on the currently chosen character. InitCheck later re-selects a
 * stored choice by its 1-based position in the grid. Start must run before LoadBox, because
 * LoadBox uses the cached UIGrid.
 */
using UnityEngine;
using System.Collections.Generic;

public class MarketViewInit : MonoBehaviour {

    public Transform Grid;
    public Transform m_checkmark;
    public Transform ChaView;
    public Transform PetView;
    public Transform VehView;
    public Transform ClothView;

    UIGrid uigrid;

    void Start()
    {
        uigrid = Grid.GetComponent<UIGrid>();

    }


    /// <summary>
    /// 装备更新(从本地获取)
    /// </summary>
    /// <param name="count"></param>
    /// <param name="prefab"></param>
    public void UpdateBox(int count, string prefab)
    {
        // Boxes "Box1".."Box{count}" must already exist; a missing one makes FindChild return null
        // and this throws.
        for (int i = 0; i < count; i++)
        {
            //取Box
            Transform box = Grid.FindChild("Box" + (i + 1));

            UITexture uitexture = box.FindChild("texture").GetComponent<UITexture>();
            uitexture.mainTexture = LoadPic(i + 1, prefab);
            uitexture.MakePixelPerfect();

            GetClothPanelInfo clothinfo = box.GetComponent<GetClothPanelInfo>();

            SpriteChange sc = box.GetComponent<SpriteChange>();

            // Each cloth box reads its name and price from the "ClothMarket" entry with the same
            // 1-based number as the box.
            clothinfo.SetName("ClothMarket", (i + 1));
            clothinfo.SetPrice("ClothMarket", (i + 1));
        }
    }

    /// <summary>
    /// 商店界面加载
    /// </summary>
    /// <param name="count"></param>
    /// <param name="mIndex"></param>
    /// <param name="prefab"></param>
    public void LoadBox(int count, int mIndex ,string prefab)
    {
        // When the cloth grid already holds count boxes, only the pictures are swapped, because
        // they depend on MarketItem.ChaChoice, which changes when another hero is picked.
        if (Grid.childCount == count && prefab.Equals("ClothBox"))
        {

            for (int i = 0; i < count; i++)
            {
                //取Box
                Transform box = Grid.FindChild("Box" + (i + 1));
                Texture2D _texture = LoadPic(i + 1, prefab);
                UITexture uitexture = box.FindChild("texture").GetComponent<UITexture>();
                uitexture.mainTexture = _texture;

            }

        }
        else
        {
            // Other grids are only ever grown, never shrunk, to reach count boxes.
            while (Grid.childCount < count)
            {
                //实例化
                GameObject mBox = Instantiate(Resources.Load(prefab, typeof(GameObject))) as GameObject;

                //checkmark
                SpriteChange mSC = mBox.GetComponent<SpriteChange>();
                // SpriteChange and MarketItemClick get the same checkmark, so both act on one
                // shared marker.
                mSC.checkbox = m_checkmark;

                MarketItemClick mic = mBox.GetComponent<MarketItemClick>();

                mic.checkmark = m_checkmark;
                // These let MarketItemClick.OnClick tell which view its box belongs to.
                mic.ChaGrid = ChaView;
                mic.PetGrid = PetView;
                mic.VehGrid = VehView;
                mic.ClothGrid = ClothView;

                // The box is parented before it is named, so childCount already counts it; in an
                // empty grid the first box becomes "Box1", which matches FindChild and the index
                // parsing in MarketItemClick.
                mBox.transform.parent = Grid;
                mBox.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);

                // Copies the owning view's rotation so the box faces the same way as that view.
                mBox.transform.eulerAngles = RotateView(prefab);

                mBox.name = "Box" + Grid.childCount;
                UITexture uitexture = mBox.transform.FindChild("texture").GetComponent<UITexture>();
                uitexture.mainTexture = LoadPic(Grid.childCount, prefab);
                uitexture.MakePixelPerfect();

                m_checkmark.SetSiblingIndex(Grid.childCount);

                // Asks the UIGrid to lay out its children again after each added box.
                uigrid.repositionNow = true;
            }
        }
    }

    public void InitCheck(int mIndex)
    {
        // 0 means nothing is chosen, the same value MarketItemClick stores when it deselects a pet
        // or vehicle.
        if (mIndex == 0) return;

        BeChosen(mIndex);
    }

    Texture2D LoadPic(int num, string prefab)
    {
        switch (prefab)
        {
            case "ChaBox":
                return Resources.Load("ChaPic/" + num, typeof(Texture2D)) as Texture2D;
            case "PetBox":
                        string petstage = ClientStaticArray.PetsStage[num - 1].ToString();
                        // Each pet box always shows stage 1 of that pet; for example, pet 4 loads
                        // "PetPic/4/1".
                        return Resources.Load("PetPic/" + num + "/1", typeof(Texture2D)) as Texture2D;
            case "VehBox":
                return Resources.Load("VehPic/" + num, typeof(Texture2D)) as Texture2D;
            case "ClothBox":
                // Uses the current character, for example ChaChoice 2 and box 5 load
                // "ChaShowPic/2/5".
                return Resources.Load("ChaShowPic/" + MarketItem.ChaChoice + "/" + num, typeof(Texture2D)) as Texture2D;
            case "WepBox":
                return Resources.Load("WepPic/" + num, typeof(Texture2D)) as Texture2D;
            case "ArmBox":
                return Resources.Load("ArmPic/" + num, typeof(Texture2D)) as Texture2D;
            default:
                // An unknown prefab gets a new 1x1 texture instead of null.
                return new Texture2D(1, 1); ;
        }
    }

    /// <summary>
    /// Unknown prefabs get zero rotation.
    /// </summary>
    Vector3 RotateView(string prefab)
    {
        switch (prefab)
        {
            case "ChaBox":
                return ChaView.eulerAngles;
            case "PetBox":
                return PetView.eulerAngles;
            case "VehBox":
                return VehView.eulerAngles;
            case "ClothBox":
                return ClothView.eulerAngles;
            default:
                return Vector3.zero;
        }
    }

    void BeChosen(int Index)
    {
        // The 1-based choice maps to child Index - 1, which relies on the sibling order matching
        // the box numbers.
        SpriteChange sc = Grid.GetChild(Index - 1).GetComponent<SpriteChange>();
        sc.InvokeAfterTime();

    }



}
