/*
 * A number on the score screen (score, coins, best score, distance, diamonds), written into the
 * UILabel on the same object.
 */
using UnityEngine;

public class SFLabel : MonoBehaviour
{
    public void CreateNum(int num)
    {
        GetComponent<UILabel>().text = num.ToString();
    }
}
