using UnityEngine;
using OnePF;

/// <summary>
/// Store listener on the kept "CallBack" object. It starts the store, keeps the inventory the store
/// reports, credits the diamonds of a paid purchase and then consumes it so it can be bought again.
/// </summary>
public class IabCallBack : MonoBehaviour {

    /// <summary>
    /// Diamonds the purchase under way gives; set by the buy buttons before they buy.
    /// </summary>
    public static int AddDiamondNum;
    /// <summary>
    /// What the store last said the player holds; null until the store has answered.
    /// </summary>
    public static Inventory _inventory;

    void Awake()
    {
        OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
    }

    void Start()
    {
        OpenIAB.init(new Options());
    }

    void OnDestroy()
    {
        OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
    }

    void billingSupportedEvent()
    {
        OpenIAB.queryInventory();
    }

    void billingNotSupportedEvent(string error)
    {
        Debug.Log("billingNotSupportedEvent: " + error);
    }

    void queryInventorySucceededEvent(Inventory inventory)
    {
        _inventory = inventory;
    }

    void queryInventoryFailedEvent(string error)
    {
        Debug.Log("queryInventoryFailedEvent: " + error);
    }

    void purchaseSucceededEvent(Purchase purchase)
    {
        Debug.Log("purchaseSucceededEvent: " + purchase);
        if (AddDiamondNum > 0)
        {
            SFNetBase.GetManager().BuyDiamond(AddDiamondNum);
            SFTipeManager.GetManager().GetPurchaseSuccessTip(Vector3.zero);
        }
        // Credited once: the same answer again adds nothing.
        AddDiamondNum = 0;
        OpenIAB.consumeProduct(purchase);
    }

    /// <summary>
    /// Nothing is credited; the amount stays until the next purchase sets its own.
    /// </summary>
    void purchaseFailedEvent(int errorCode, string errorMessage)
    {
        Debug.Log("purchaseFailedEvent: " + errorCode + " " + errorMessage);
    }

    /// <summary>
    /// Asks the store again, so the consumed purchase leaves the inventory.
    /// </summary>
    void consumePurchaseSucceededEvent(Purchase purchase)
    {
        OpenIAB.queryInventory();
    }

    void consumePurchaseFailedEvent(string error)
    {
        Debug.Log("consumePurchaseFailedEvent: " + error);
    }
}
