/*
 * Runs the opponent's pick. StartRandom chooses cloth, scissors or hammer and sets a square
 * hopping across the three choices every half second. After five seconds, Update sets EndCountdown
 * and stops the hopping after a delay that depends on where the square is. Start must run first to
 * cache the X positions.
 */
using UnityEngine;
using System;

public class OtherChoose : MonoBehaviour
{
    public Transform ChosSquare;
    float chosTime = 5f;
    float[] PositionX;
    int index;
    bool StartCountDown;
    public static bool EndCountdown;
    /// <summary>
    /// Each enum value is one below its PositionX slot: Cloth -1 is slot 0, Scissors 0 is slot 1,
    /// Harmer 1 is slot 2.
    /// </summary>
    enum ChooseItem
    {
        Cloth = -1,
        Scissors = 0,
        Harmer = 1,
    }
    ChooseItem mChoose;
    // Use this for initialization
    void Start()
    {
        Transform mCloth = transform.FindChild("Cloth");
        Transform mScissors = transform.FindChild("Scissors");
        Transform mHarmer = transform.FindChild("Harmer");
        PositionX = new[] { mCloth.position.x, mScissors.position.x, mHarmer.position.x };
    }

    // Update is called once per frame
    void Update()
    {
        if (StartCountDown)
        {
            chosTime -= Time.deltaTime;
            if (chosTime <= 0)
            {
                StartCountDown = false;
                chosTime = 5;
                EndCountdown = true;
                Debug.Log("当前对手的选择为：" + (int)mChoose + "    方框的索引值为：" + index);
                // index is the next slot to visit. The delay is 0.1s when index equals the chosen
                // slot, 0.6s when it is one behind (wrapping), and 1.1s otherwise. For Scissors,
                // index 1, 0 and 2 give those three delays.
                if ((int)mChoose == index - 1)
                {
                    Debug.Log("mchoose等于index-1");
                    Invoke("CancelInvokeRepeating", 0.1f);
                }
                else if (index - (int)mChoose == 0 || index - (int)mChoose == 3)
                {
                    Debug.Log("0.7s后停止");
                    Invoke("CancelInvokeRepeating", 0.6f);
                }
                else
                {
                    Debug.Log("1.2s后停止");
                    Invoke("CancelInvokeRepeating", 1.1f);
                }
            }
        }
    }

    void CancelInvokeRepeating()
    {
        CancelInvoke("TransformMove");
    }

    void StartRepeating()
    {
        InvokeRepeating("TransformMove", 0, 0.5f);
    }

    void TransformMove()
    {
        // The square moves first and index advances after, with wrap, so index always names the
        // slot for the next move.
        ChosSquare.position = new Vector3(PositionX[index], ChosSquare.position.y, ChosSquare.position.z);
        index++;
        if (index > 2)
        {
            index = 0;
        }
    }

    public int StartRandom()
    {
        StartRepeating();
        StartCountDown = true;
        // The integer Range excludes 4, so this gives 1 to 3.
        var pick = UnityEngine.Random.Range(1, 4);
        switch (pick)
        {
            case 1:
                mChoose = ChooseItem.Cloth;
                break;
            case 2:
                mChoose = ChooseItem.Scissors;
                break;
            case 3:
                mChoose = ChooseItem.Harmer;
                break;
            default:
                break;
        }
        Debug.Log("对手选择了：" + (int)mChoose);
        return (int)mChoose;
    }
}
