using UnityEngine;
using OnePF;

/// <summary>
/// Starts the store purchase for the diamond buttons; IabCallBack credits the diamonds when the
/// store answers.
/// </summary>
public class SFIAPCenter : MonoBehaviour {

    public static SFIAPCenter center;

    /// <summary>
    /// Lazily creates a host object the first time it is asked for, and again if that object has
    /// been destroyed.
    /// </summary>
    public static SFIAPCenter GetIAPCenter()
    {
        if (!center)
        {
            GameObject iap = new GameObject("IAPCenter");
            iap.AddComponent<SFIAPCenter>();
            center = iap.GetComponent<SFIAPCenter>();
        }
        return center;
    }

    public void IAPAskProduct(string id, int diamonds)
    {
        // The store's answer names only the product, so the amount is kept for IabCallBack.
        IabCallBack.AddDiamondNum = diamonds;
        // A purchase of this product that the store still holds is consumed first, or the product
        // could not be bought again.
        if (IabCallBack._inventory != null && IabCallBack._inventory.HasPurchase(id))
        {
            OpenIAB.consumeProduct(IabCallBack._inventory.GetPurchase(id));
        }
        OpenIAB.purchaseProduct(id, string.Empty);
    }
}
