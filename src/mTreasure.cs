/*
 * One of the menu's balance labels: "coinnum", "diamnum" or "heartnum". It shows the matching
 * MyTreasure balance when it starts; after a purchase or a reward the scripts that change the
 * balance write the new value through SetText.
 */
using UnityEngine;

public class mTreasure : MonoBehaviour
{
    void Start()
    {
        // Which balance is shown follows the object's name, the names FindMyObject looks for.
        switch (gameObject.name)
        {
            case "coinnum":
                SetText(MyTreasure.mCoin.ToString());
                break;
            case "diamnum":
                SetText(MyTreasure.mDiamond.ToString());
                break;
            case "heartnum":
                SetText(MyTreasure.mHeart.ToString());
                break;
        }
    }

    public void SetText(string text)
    {
        GetComponent<UILabel>().text = text;
    }
}
