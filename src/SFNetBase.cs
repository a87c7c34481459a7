/*
 * Handles the HTTP calls to the game server and the locally saved player choices and hearts. A
 * single lazily created manager object, kept across scene loads, runs each request as a coroutine
 * that builds a query URL, waits on WWW and, where needed, parses the reply with LitJson. Login
 * chooses between the menu path and the first-time path, then loads friend scores. Outside tourist
 * mode, choices are saved in PlayerPrefs under keys prefixed with MyInfo.MyId and hearts
 * regenerate from the time stored by SetHeart; in tourist mode the same data goes through
 * SFLocalBase.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class SFNetBase : MonoBehaviour
{

    /// <summary>
    /// Holds the last parsed login reply; only Login writes it.
    /// </summary>
    JsonData jsonData;
    string httpAddress = "http://203.0.113.10:8008";//游戏服务器与游戏功能数据接口地址
    /// <summary>
    /// Runs during the AddComponent call in GetManager, so the trimmed address from the file is in
    /// place before any request is built.
    /// </summary>
    void Awake() { TextAsset setting = Resources.Load("ServerAddress") as TextAsset; if (setting != null) httpAddress = setting.text.Trim(); }//the shipped setting Resources/ServerAddress.txt, when there is one
    static SFNetBase m_SFNetBase;
    /// <summary>
    /// Time the hearts were last set, copied here by GetHeart when the stored count is empty.
    /// </summary>
    public static long m_WantGameTime;
    public int[] scoreList;
    #region 初始化类对象，并不销毁它（单例模式）
    /// <summary>
    /// Created on first use and kept through scene loads, so coroutines started on it keep running
    /// across the scene changes that Login and GameStart trigger.
    /// </summary>
    public static SFNetBase GetManager()
    {

        if (!m_SFNetBase)
        {
            GameObject netManager = new GameObject("NetManager");
            netManager.AddComponent<SFNetBase>();
            m_SFNetBase = netManager.GetComponent<SFNetBase>();
            DontDestroyOnLoad(netManager);
        }
        return m_SFNetBase;
    }
    #endregion

    #region Http交互逻辑


    //开始登录
    public IEnumerator Login(string key)
    {
        string url = httpAddress + "/game/bbSG/api/login?key=" + key + "&account=";
        WWW www = new WWW(url);
        yield return www;
        // A transport error shows the busy tip and reports login failure; a reply with a nonzero
        // errno is left without any tip.
        if (www.error == null)
        {
            string json = System.Text.Encoding.UTF8.GetString(www.bytes);
            jsonData = JsonMapper.ToObject(json);
            //用户数据获取正确，准备进入菜单场景
            print(json);
            if ((int)jsonData["errno"] == 0)
            {
                SetWhenLogin.GetSingle().SetLoginJson(json);                 
                string energy = jsonData["data"]["energy"].ToString();
                // LitJson gives a boolean as its C# text, so a returning player's false flag
                // matches "False".
                if (jsonData["data"]["isFirstLogin"].ToString() == "False")
                {
                    // Pet is read first; when the device's saved MyID differs, that call saves the
                    // new id and returns 0, so the later getters then read this id's saved keys.
                    MarketItem.PetChoice = Get_ChosePetID();
                    MarketItem.ChaChoice = Get_ChoseHeroID();
                    MarketItem.VehChoice = Get_ChoseAirID();
                    MarketItem.WepChoice = Get_ChoseWeaponID();
                    MarketItem.ArmChoice = Get_ChoseArmourID();
                    MarketItem.ClothChoice = Get_ChoseClothID();
                    SFTransiteScene.NextScene = "Menu";
                    // The lines after LoadLevel still run before this coroutine yields again, so
                    // score and hearts are set while the next scene loads.
                    Application.LoadLevel("TransitScene");      
                    MyInfo.MyScore = int.Parse(jsonData["data"]["historyHight"].ToString());

                    
                    // The locally computed count replaces the server energy only when larger;
                    // otherwise mHeart keeps its current value.
                    if (int.Parse(energy) < GetHeart())
                    {
                        MyTreasure.mHeart = GetHeart();
                    }                  
                }else
                {
                    FirstTime();
                    Application.LoadLevel("Catoon");
                    MyInfo.MyScore = 0;
                    SFPlayerDataManager.isFirstTime = true;                   
                }
                // Runs on both paths; a null TankId sends an empty friend list.
                StartCoroutine(GetFriendsScore(MyInfo.TankId));
            }
        }else
        {
            SFTipeManager.GetManager().GetServerBusyTip(Vector3.zero);
            SFLoginIOS.GetSingleTone().LoginFailed();
        }
    }

    public void GameStart()
    {
        // Spends one heart before changing scene; reaching zero shows the energy timer.
        if (MyTreasure.mHeart > 0)
        {
            MyTreasure.mHeart--;
            SFTransiteScene.NextScene = "Scene";
            Application.LoadLevel("TransitScene");
            if (MyTreasure.mHeart <= 0)
            {
                SFEnergyTimer.GetTimer().Show();
            }               
            StartCoroutine(Go());
        }else
        {
            SFEnergyTimer.GetTimer().Show();
            FindMyObject.Single().tts.SetMyItem("H");
            FindMyObject.Single().scw.ShowConfirmWin(FindMyObject.Single().ConnTs,FindMyObject.Single().ConnTa);
            FindMyObject.Single().SupplyLabel.text = "No enough peach,go to the shop?";
            return;//a refused start saves neither the hearts nor their time
        }
        // Reached only after a heart was spent; tourist mode also stores the count and its time
        // locally.
        if (SFPlayerDataManager.isTouristMode())//游客模式下 存储心数信息
        {
            SFLocalBase.GetSingle().SetHeart(MyTreasure.mHeart);
            SFLocalBase.GetSingle().SetWantGameTime();//游戏次数改变 ，存储游戏次数变化的时间
        }
    }

    IEnumerator Go()//向服务器报告 消耗心数1
    {
        // SetHeart stamps the current time and the new count before the report, so regeneration in
        // GetHeart counts from this start.
        if (MyTreasure.mHeart >= 0)
        {
            SetHeart(MyTreasure.mHeart);
        }       
        // Reports a cost of one; the reply is not read.
        string url = httpAddress + "/game/bbSG/api/gameStart?key=" + MyInfo.MyId + "&time=" + SFNetBase.UnixTime() + "&curPower=" + 1;
        WWW www = new WWW(url);
        yield return www;
    }

    //更换道具
    public IEnumerator ChangeDrop(int generalId,int curPropId,int newPropId)
    {
        string url = httpAddress + "/game/bbSG/api/changegeneralprop?generalId=" + generalId + "&curProp=" + curPropId + "&newProp=" + newPropId;

        WWW www = new WWW(url);
        yield return www;
        if (www.error == null)
        {
            string json = System.Text.Encoding.UTF8.GetString(www.bytes);
            print(json);
        }
    }

    //the id table's server id of the prop at market place no (0: none)
    public static int PropID(string table, int no)
    {
        // Market numbers start at 1, so no 3 reads row 2 of the table; 0 means no prop and needs
        // no lookup.
        return no == 0 ? 0 : int.Parse(SetWhenLogin.idform[table][no - 1]["id"].ToString());
    }

    //游戏结束
    public IEnumerator GameOver(int petId,int petExprience,int petPower)
    {
        string url = httpAddress + "/game/bbSG/api/gameend?key=" + MyInfo.MyId + "&petId=" + petId + "&petExperience=" + petExprience + "&petPower=" + petPower + "&propIds=&propCost=&time="+UnixTime()+"&score=" + SFPlayerDataManager.DataManager().GetScore();

        WWW www = new WWW(url);
        yield return www;
        if (www.error == null)
        {
        }
    }
    //对wanted 的对象进行购买
    public IEnumerator Buy(string productType,string payType,int surplus,int goodID,ConfirmBuy mb,int generalPropType)
    {
        string url = httpAddress + "/game/bbSG/api/buy?type=" + productType + "&key=" + MyInfo.MyId + "&payType=" + payType + "&surplus=" + surplus + "&count=1&goodsId=" + goodID+"&generalPropType="+generalPropType;
        // The completion callbacks run before the request is sent, so the UI updates without
        // waiting for the server; only Cloth and AirCraft props have a callback.
        switch (productType)
        {
            case "general":
                mb.BuyHeroComplete();
                break;
            case "pet":
                mb.BuyPetComplete();
                break;
            case "generalProp":
                if (generalPropType == (int)GeneralPropType.Cloth)
                {
                    mb.BuyClothComplete();
                }
                if (generalPropType == (int)GeneralPropType.AirCraft)
                {
                    mb.BuyViticalComplete();
                }
                break;
        }
        WWW www = new WWW(url);
        yield return www;
        if (www.error == null)
        {
            string json = System.Text.Encoding.UTF8.GetString(www.bytes);
            print(json);
            JsonData l_json = JsonMapper.ToObject(json);
            if ((int)l_json["errno"] == 0)
            {
            }
        }

    }

    //内购 购买金币
    public IEnumerator BuyGold(int goldNum)
    {
        string url = httpAddress + "/game/bbSG/api/buy?type=gold&key=" + MyInfo.MyId + "&payType=diamond&surplus=" + MyTreasure.mDiamond + "&count=" + goldNum + "&goodsId=1&generalPropType=-1";
        WWW www = new WWW(url);
        yield return www;
        // Runs whether or not the request failed, and sets the coin count to goldNum rather than
        // adding to it.
        MyTreasure.mCoin = goldNum;//初始金钱
    }
    //第一次进入游戏
    public void FirstTime()
    {
        // Grants 280 diamonds and sets coins to 30000 at once; BuyGold sets them again when its
        // request returns. Hero 1 is then requested with payType gold.
        MyTreasure.mDiamond += 280;
        //赠送金币
        StartCoroutine(BuyGold(30000));
        MyTreasure.mCoin = 30000;
        //赠送 wanted 角色
        StartCoroutine(GetProduct("general",1,-1));
    }

    //购买第一个角色
    public IEnumerator GetProduct(string productType, int productID,int propType)
    {
        //开始消耗金币
        string url = httpAddress + "/game/bbSG/api/buy?type=" + productType + "&key=" + MyInfo.MyId + "&payType=gold&surplus=" + MyTreasure.mCoin + "&count=1&goodsId=" + productID + "&generalPropType="+propType;
        // Sends the current coin count as surplus; the reply is not read.
        WWW www = new WWW(url);
        yield return www;
    }


    //充值钻石
    public void BuyDiamond(int d_Num)
    {
        // Adds to the current total, e.g. 100 bought with 50 held gives 150; the server receives
        // the new total, not the amount bought.
        int totalDiamond = d_Num + MyTreasure.mDiamond;
        if(SFPlayerDataManager.isTouristMode())
        {
            MyTreasure.mDiamond = totalDiamond; SFLocalBase.GetSingle().SetDiamond(totalDiamond);
        }else
        {
            StartCoroutine(SubmitDiamonToServer(totalDiamond));
        }
    }
    public IEnumerator SubmitDiamonToServer(int n)//向服务器传值
    {
        string url = httpAddress + "/game/bbSG/api/buydiamond?key=" + MyInfo.MyId + "&count="+n;
        WWW www = new WWW(url);
        yield return www;
        if (www.error == null)
        {
            // The local count changes only after the server accepts; the label refreshes only if a
            // FindMyObject instance exists.
            MyTreasure.mDiamond = n;
            if (FindMyObject.Single())
            {
                FindMyObject.Single().diam.SetText(MyTreasure.mDiamond.ToString());
            }
        }else
        {
            // On failure the total that was to be saved is kept in PlayerPrefs under
            // buy_Diamond_Faild.
            PlayerPrefs.SetInt("buy_Diamond_Faild",n);
        }
    }


    //角色升级 硬币购买方式
    public IEnumerator HeroLevelUpByGold(int generalId, int howMuch, RaisePanelButton m_RPB)
    {
        print(generalId);
        string url = httpAddress + "/game/bbSG/api/generallevelup?key=" + MyInfo.MyId + "&generalId=" + generalId + "&cost=" + howMuch + "&type=" + "gold";
        WWW www = new WWW(url);
        yield return www;
        if (www.error == null)
        {
            string json = System.Text.Encoding.UTF8.GetString(www.bytes);
            print(json);
            JsonData l_json = JsonMapper.ToObject(json);
            // The caller's completion runs only with no transport error and errno 0; otherwise
            // nothing reports back.
            if ((int)l_json["errno"] == 0)
            {
                m_RPB.LevelUpCompleteByCoin();
            }
        }
    }

    

    //角色升级 rmb 购买方式
    public IEnumerator HeroLevelUp(int generalId , int howMuch, RaisePanelButton m_RPB)
    {
        string url = httpAddress + "/game/bbSG/api/generallevelup?key=" + MyInfo.MyId + "&generalId=" + generalId + "&cost=" + howMuch+"&type="+"diamond";
        WWW www = new WWW(url);
        yield return www;
        if (www.error == null)
        {
            string json = System.Text.Encoding.UTF8.GetString(www.bytes);
            print(json);
            JsonData l_json = JsonMapper.ToObject(json);
            // Same rules as the gold path, with the diamond completion.
            if ((int)l_json["errno"] == 0)
            {
                m_RPB.LevelUpCompleteByDiamond();
            }

        }
    }

    public IEnumerator GetFriendsScore(string[] idList)
    {
        // Joins ids with underscores, e.g. ["7","8","9"] becomes 7_8_9; a null array sends an
        // empty list.
        string list = string.Empty;
        if (idList != null)
        {
            for (int i = 0; i < idList.Length; i++)
            {
                if (i != idList.Length - 1)
                {
                    list += idList[i] + "_";
                }
                else
                {
                    list += idList[i];//最后一个不要
                }
            }
        }
        string url = httpAddress + "/game/bbSG/api/getfriendscore?friendList=" + list;
        WWW www = new WWW(url);
        yield return www;
        if (www.error == null)
        {
            string json = System.Text.Encoding.UTF8.GetString(www.bytes);
            GetFriendScoreFormServer.GetFriendScore(json);
        }
    }

    //爆头狗 转化电池
    public IEnumerator FeedPet(int petID,int power)
    {
        string url = httpAddress + "/game/bbSG/api/addpetpower?key=" + MyInfo.MyId + "&petId=" + petID + "&power=" + power;
        WWW www = new WWW(url);
        yield return www;
    }

    #endregion


    public static long UnixTime()
    {
        // Subtracts a fixed tick offset from the current UTC ticks and divides by ticks per
        // second, giving whole seconds with the remainder dropped; the heart timing relies on
        // these seconds.
        return (DateTime.UtcNow.Ticks - 621355968000000000)/TimeSpan.TicksPerSecond;
    }

    #region    Change Local Data
    //选择  英雄---主角
    public void Hero_ChoseDateLocal(int heroID)
    {
        // Outside tourist mode keys are the id text plus a suffix, e.g. id 42 gives 42ChoseHeroID.
        // Choosing a hero also resets the cloth to 1 in both modes.
        if (!SFPlayerDataManager.isTouristMode())
        {
            PlayerPrefs.SetInt(MyInfo.MyId + "ChoseHeroID", heroID);
            PlayerPrefs.SetInt(MyInfo.MyId + "ClothID", 1);
        }else
        {
            SFLocalBase.GetSingle().SetChoseHeroID(heroID);
            SFLocalBase.GetSingle().SetChoseClothID(1);//主角始终带神秘披风
        }        
    }

    //选择 爆头狗
    public void Pet_ChoseDataLocal(int petID)
    {
        if (!SFPlayerDataManager.isTouristMode())
        {
            PlayerPrefs.SetInt(MyInfo.MyId + "ChosePetID", petID);
        }else
        {
            SFLocalBase.GetSingle().ChosePet(petID);
        }        
    }
    //选择 飞机
    public void aircraft_ChoseDataLocal(int a_ID)
    {
        if (!SFPlayerDataManager.isTouristMode())
        {
            PlayerPrefs.SetInt(MyInfo.MyId + "ChoseAirID", a_ID);
        }else
        {
            SFLocalBase.GetSingle().SetAirChoseID(a_ID);
        }        
    }
    //选择武器
    public void Weapon_ChoseDataLocal(int w_id)
    {
        if (!SFPlayerDataManager.isTouristMode())
        {
            // The old weapon's server id is read from PlayerPrefs before the new one is stored, so
            // the swap request names both; this order must stay.
            StartCoroutine(ChangeDrop(MarketItem.ChaChoice, PropID("Weapon", PlayerPrefs.GetInt(MyInfo.MyId + "WeaponID")), PropID("Weapon", w_id)));
            PlayerPrefs.SetInt(MyInfo.MyId + "WeaponID", w_id);
        }else
        {
            SFLocalBase.GetSingle().SetChoseWeaponID(w_id);
        }
    }
    //选择护甲
    public void Armour_ChoseDataLocal(int A_id)
    {
        if (!SFPlayerDataManager.isTouristMode())
        {
            StartCoroutine(ChangeDrop(MarketItem.ChaChoice, PropID("Armor", PlayerPrefs.GetInt(MyInfo.MyId + "ArmorID")), PropID("Armor", A_id)));
            PlayerPrefs.SetInt(MyInfo.MyId + "ArmorID", A_id);
        }else
        {
            SFLocalBase.GetSingle().SetChoseArmorID(A_id);
        }
    }
    //选择披风
    public void Cloth_ChoseDataLocal(int c_ID)
    {
        if (!SFPlayerDataManager.isTouristMode())
        {
            PlayerPrefs.SetInt(MyInfo.MyId + "ClothID", c_ID);
        }else
        {
            SFLocalBase.GetSingle().SetChoseClothID(c_ID);
        }
    }
    #endregion


    #region  Get Local Data


    public int Get_ChoseHeroID()
    {
        if (!SFPlayerDataManager.isTouristMode())
        {
            // Saved choices are used only if the device's saved MyID matches this account;
            // otherwise the id is saved and the default returned, hero 1 here.
            if (IsTheSameID((int)long.Parse(MyInfo.MyId)))
            {
                if (PlayerPrefs.GetInt(MyInfo.MyId + "ChoseHeroID") != 0)//如果获得的键值是 0  就自动 选择卡猴沙拉
                {
                    return PlayerPrefs.GetInt(MyInfo.MyId + "ChoseHeroID");
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                // The first getter to see a new id saves it, so later getters in the same login
                // take the matching path.
                SaveID((int)long.Parse(MyInfo.MyId));
                return 1;
            }
        }else
        {
            return SFLocalBase.GetSingle().GetChoseHeroID();
        }
    }

    public int Get_ChosePetID()
    {
        if (!SFPlayerDataManager.isTouristMode())
        {
            print(MyInfo.MyId);
            if (IsTheSameID((int)long.Parse(MyInfo.MyId)))
            {
                if (PlayerPrefs.GetInt(MyInfo.MyId + "ChosePetID") != 0)
                {
                    return PlayerPrefs.GetInt(MyInfo.MyId + "ChosePetID");
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                SaveID((int)long.Parse(MyInfo.MyId));
                return 0;
            }
        }else
        {
            return SFLocalBase.GetSingle().GetPetChoseID();
        }
    }

    public int Get_ChoseAirID()
    {
        if (!SFPlayerDataManager.isTouristMode())
        {
            if (IsTheSameID((int)long.Parse(MyInfo.MyId)))
            {
                if (PlayerPrefs.GetInt(MyInfo.MyId + "ChoseAirID") != 0)
                {
                    return PlayerPrefs.GetInt(MyInfo.MyId + "ChoseAirID");
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                SaveID((int)long.Parse(MyInfo.MyId));
                return 0;
            }
        }else
        {
            return SFLocalBase.GetSingle().GetAirChoseID();
        }
    }


    public int Get_ChoseWeaponID()
    {
        if (!SFPlayerDataManager.isTouristMode())
        {
            if (IsTheSameID((int)long.Parse(MyInfo.MyId)))
            {
                if (PlayerPrefs.GetInt(MyInfo.MyId + "WeaponID") != 0)
                {
                    return PlayerPrefs.GetInt(MyInfo.MyId + "WeaponID");
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                SaveID((int)long.Parse(MyInfo.MyId));
                return 0;
            }
        }else
        {
            return SFLocalBase.GetSingle().GetChoseWeaponID();
        }
    }

    public int Get_ChoseArmourID()
    {
        if (!SFPlayerDataManager.isTouristMode())
        {
            if (IsTheSameID((int)long.Parse(MyInfo.MyId)))
            {
                if (PlayerPrefs.GetInt(MyInfo.MyId + "ArmorID") != 0)
                {
                    return PlayerPrefs.GetInt(MyInfo.MyId + "ArmorID");
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                SaveID((int)long.Parse(MyInfo.MyId));
                return 0;
            }
        }else
        {
            return SFLocalBase.GetSingle().GetChoseArmorID();
        }
    }

    public int Get_ChoseClothID()//游客模式下也一样
    {
        if (!SFPlayerDataManager.isTouristMode())
        {
            if (IsTheSameID((int)long.Parse(MyInfo.MyId)))
            {
                if (PlayerPrefs.GetInt(MyInfo.MyId + "ClothID") != 0)
                {
                    return PlayerPrefs.GetInt(MyInfo.MyId + "ClothID");
                }
                else 
                {
                    return 1;
                }
            }
            else
            {
                SaveID((int)long.Parse(MyInfo.MyId));
                return 1;//卡猴沙拉 出生时 会默认穿着神秘披风 ID =1
            }
        }else
        {
            return SFLocalBase.GetSingle().GetChoseClothID();
        }
    }
    #endregion
    

    #region Save ID

    public void SaveID(int m_id)
    {
        PlayerPrefs.SetInt("MyID", m_id);
    }

    public int GetID()
    {
        return PlayerPrefs.GetInt("MyID");
    }

    /// <summary>
    /// An unset MyID reads as GetInt's default 0, so a device with no saved id never matches a
    /// nonzero id.
    /// </summary>
    public bool IsTheSameID(int id)
    {
        if (GetID() == id)
        {
            return true;
        }
        return false;
    }

    #endregion




    #region   Energy
    public int GetHeart()
    {
        // Stored under the id plus _Times; an unset key reads as 0.
        int heart = PlayerPrefs.GetInt(MyInfo.MyId + Game_times);
        if (heart <= 0)//如果 heart 为0  自动计算出对应的心数 等  计算心是否为 0
        {
            // With no hearts stored, the last-set time is kept in m_WantGameTime and the energy
            // timer is shown.
            CalculateHeart();
            m_WantGameTime = GetManager().GetWantGameTime();//获得回去心表情的时间
            SFEnergyTimer.GetTimer().Show();
        }
        // Adds one heart per 120 seconds since the last SetHeart, capped at 5 in total: 2 stored
        // and 300 seconds passed gives 2 + 2 = 4. The result is not written back.
        if(heart < 5)
        {
            heart += CalculateHeart();
            if (heart > 5)
            {
                heart = 5;
            }
        }
        return heart;
    }
    public void SetHeart(int i)//游戏开始时用   
    {
        // Called at game start: stamps the current time as the base for regeneration and stores
        // MyTreasure.mHeart as the count.
        PlayerPrefs.SetString(MyInfo.MyId + WantGameTime, UnixTime().ToString());//当 游戏开始时  记录设置心数的时候的时间
        PlayerPrefs.SetInt(MyInfo.MyId + Game_times, MyTreasure.mHeart);
    }

    public long GetWantGameTime()
    {
        // A missing time reads as 0, so the elapsed time is huge and CalculateHeart returns its
        // cap of 5.
        return long.Parse(PlayerPrefs.GetString(MyInfo.MyId + WantGameTime, "0"));
    }

    /// <summary>
    /// Key suffixes appended to MyInfo.MyId for the heart count and its time.
    /// </summary>
    string Game_times = "_Times";
    string WantGameTime = "_want_GameTime";
    //计算心数
    int CalculateHeart()
    {
        long spaceTimes = UnixTime() - GetWantGameTime();
        // Integer division: 239 seconds gives 1 heart, 240 gives 2.
        int heartTimes = (int)(spaceTimes / 120);
        if (heartTimes > 5)
        {
            heartTimes = 5;
        }
        return heartTimes;
    }
    #endregion


}
