/*
 * Lazily created singleton that spawns popup tip prefabs from Resources/Tip. GetManager builds a
 * host object with this component on first use. Each tip method calls Init when its prefab is not
 * loaded, then instantiates the tip at the given place. Most tips get SFDisperse; the hungry tip
 * is parented to its target, and the slash tip is parented to the camera and returned.
 */
using UnityEngine;

public class SFTipeManager : MonoBehaviour {

    GameObject PurchaseSuccess;
    GameObject FeedSuccess;
    GameObject ServerBusy;
    GameObject LevelUp;
    GameObject GettingUserInfo;
    GameObject Hungry;
    GameObject SlashTip;
    GameObject Thanks;
    GameObject HadLogOut;

    public static SFTipeManager manager;

    /// <summary>
    /// Loads all nine prefabs at once, so the first tip request of any kind loads every tip.
    /// </summary>
    void Init()
    {
        PurchaseSuccess = Resources.Load("Tip/PurchaseSucess")as GameObject;
        FeedSuccess = Resources.Load("Tip/FeedSuccess") as GameObject;
        ServerBusy = Resources.Load("Tip/ServerBusy") as GameObject;
        LevelUp = Resources.Load("Tip/LevelUp") as GameObject;
        GettingUserInfo = Resources.Load("Tip/GetUserInfo") as GameObject;
        Hungry = Resources.Load("Tip/Hungry") as GameObject;
        SlashTip = Resources.Load("Tip/SlashTip") as GameObject;
        Thanks = Resources.Load("Tip/Thanks") as GameObject;
        HadLogOut = Resources.Load("Tip/hadLogOut") as GameObject;

    }

    public static SFTipeManager GetManager()
    {
        // Unity's overloaded truth test treats a destroyed manager as missing, so a new host is
        // created then.
        if (!manager)
        {
            GameObject host = new GameObject("TipManager");
            host.AddComponent<SFTipeManager>();
            manager = host.GetComponent<SFTipeManager>();
            
        }
        return manager;
    }

    public void GetPurchaseSuccessTip(Vector3 pos)
    {
        if (!PurchaseSuccess) { Init(); }
        GameObject tip = Instantiate(PurchaseSuccess, pos, Quaternion.identity)as GameObject;
        tip.AddComponent<SFDisperse>();
    }
    public void GetFeedSuccessTip(Vector3 pos)
    {
        if (!FeedSuccess) { Init(); }
        GameObject tip = Instantiate(FeedSuccess, pos, Quaternion.identity)as GameObject;
        tip.AddComponent<SFDisperse>();
    }
    public void GetServerBusyTip(Vector3 pos)
    {
        if (!ServerBusy) {Init();}
        GameObject tip = Instantiate(ServerBusy, pos, Quaternion.identity)as GameObject;
        tip.AddComponent<SFDisperse>();
    }

    public void GetLevelUp(Vector3 pos)
    {
        if (!ServerBusy) { Init(); }
        GameObject tip = Instantiate(LevelUp, pos, Quaternion.identity) as GameObject;
        tip.AddComponent<SFDisperse>();
    }

    public void GetUserInfoTip(Vector3 pos)
    {
        if (!GettingUserInfo) { Init(); }
        // Placed one unit below pos, and unlike most tips it gets no SFDisperse.
        Instantiate(GettingUserInfo, pos - Vector3.up, Quaternion.identity);
    }

    public void GetHungryTip(Transform target)
    {
        if (!Hungry) { Init(); }
        GameObject tip = Instantiate(Hungry, target.position + Vector3.up, Quaternion.identity) as GameObject;
        // Parented so the tip follows the target as it moves.
        tip.transform.parent = target;
    }
    public GameObject GetSlashTip() {
        if (!SlashTip) { Init(); }
        Vector3 pos = Camera.main.transform.position;
		// z is zeroed, and the tip is parented to the camera so it moves with the view; the caller
		// gets the instance back.
		pos.z = 0;
        GameObject tip = Instantiate(SlashTip, pos,Quaternion.identity)as GameObject;
        tip.transform.parent = Camera.main.transform;
        return tip;
    }

    public void GetThanksTip(Vector3 pos)
    {
        if (!Thanks) { Init(); }
        GameObject tip = Instantiate(Thanks, pos, Quaternion.identity) as GameObject;
        tip.AddComponent<SFDisperse>();
    }

    public void GetHadLogOutTip(Vector3 pos) { 
        if(!HadLogOut) {Init();}
        GameObject tip = Instantiate(HadLogOut,pos,Quaternion.identity) as GameObject;
        tip.AddComponent<SFDisperse>();
    }

}
