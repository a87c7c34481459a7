/*
 * Runs the player's side of a three-way hand game. Clicking one of three icons moves ChooseSquare
 * onto it, stores the pick and asks OtherChoose for the opponent's pick. Input stays locked until
 * OtherChoose raises its static EndCountdown flag. Update consumes that flag and runs CalResult
 * one second later, which unlocks input and writes Win, Lost or Draw to both labels.
 */
using UnityEngine;

//三个图标，一个选择框
public class MyChoose : MonoBehaviour {
    Transform cloth;
    Transform scissors;
    Transform harmer;

    public UILabel mSidelabel;
    public UILabel aSidelabel;
    public Transform ChooseSquare;
    public GameObject OtherSide;
    int other;
    /// <summary>
    /// Static, so every MyChoose instance shares the last pick.
    /// </summary>
    static ChooseItem mChoose;

    //另一侧游戏对象
    OtherChoose otherchos;
    /// <summary>
    /// False from a pick until CalResult runs, which allows only one pick per round.
    /// </summary>
    bool CanBeChose;

    // Use this for initialization
    void Start()
    {
        cloth = transform.FindChild("Cloth");
        scissors = transform.FindChild("Scissors");
        harmer = transform.FindChild("Harmer");

        otherchos = OtherSide.GetComponent<OtherChoose>();

        CanBeChose = true;

    }

    void Update()
    {

        if (OtherChoose.EndCountdown)
        {
            // The flag is cleared first so that the result is scheduled once per countdown end.
            OtherChoose.EndCountdown = false;

            // Invoked by name string, so renaming CalResult breaks this without any compile error.
            Invoke("CalResult", 1f);
        }
    }

    public void ImCloth()
    {
        Debug.Log("布被点了");
        if (CanBeChose)
        {
            mSidelabel.text = string.Empty;
            aSidelabel.text = string.Empty;
            ChooseSquare.position = new Vector3(cloth.position.x, cloth.position.y, cloth.position.z);
            mChoose = ChooseItem.cloth;

            //cancelscall
            CanBeChose = false;
            // The opponent's value is compared directly with the enum's int, so the comparison
            // assumes it uses the same -1/0/1 encoding.
            other = otherchos.StartRandom();
        }
    }

    public void ImScissors()
    {
        Debug.Log("剪刀被点了");
        if (CanBeChose)
        {
            mSidelabel.text = string.Empty;
            aSidelabel.text = string.Empty;
            ChooseSquare.position = new Vector3(scissors.position.x, scissors.position.y, scissors.position.z);
            mChoose = ChooseItem.scissors;

            //cancelscall
            CanBeChose = false;
            other = otherchos.StartRandom();
        }
    }

    public void ImHarmer()
    {
        Debug.Log("石头被点了");
        if (CanBeChose)
        {
            mSidelabel.text = string.Empty;
            aSidelabel.text = string.Empty;
            ChooseSquare.position = new Vector3(harmer.position.x, harmer.position.y, harmer.position.z);
            mChoose = ChooseItem.harmer;

            //cancelscall
            CanBeChose = false;

            other = otherchos.StartRandom();
        }
    }

    public void CalResult()
    {
        CanBeChose = true;
        int myChoice = (int)mChoose;
        Debug.Log("我出：" + myChoice + "   对手出：" + other);

        // Absolute values differ only when exactly one side picked scissors (0); then the higher
        // value wins, so scissors 0 beats cloth -1 and harmer 1 beats scissors 0.
        if (Mathf.Abs(myChoice) != Mathf.Abs(other))
        {
            if (myChoice > other)
            {
                Debug.Log("Im Win");
                mSidelabel.text = "Win";
                aSidelabel.text = "Lost";
            }
            else
            {
                Debug.Log("Im Lost");
                mSidelabel.text = "Lost";
                aSidelabel.text = "Win";
            }
        }
        else if (myChoice == other)
        {
            Debug.Log("The same");
            mSidelabel.text = "Draw";
            aSidelabel.text = "Draw";
        }
        else if (myChoice < other)
        {
            // The remaining unequal case is cloth against harmer: -1 < 1, so cloth wins; harmer
            // against cloth falls to the final else.
            Debug.Log("Im Win");
            mSidelabel.text = "Win";
            aSidelabel.text = "Lost";
        }
        else
        {
            mSidelabel.text = "Lost";
            aSidelabel.text = "Win";
        }

    }


    /// <summary>
    /// CalResult's arithmetic makes cloth beat harmer, harmer beat scissors and scissors beat
    /// cloth, so these values must stay -1, 0 and 1.
    /// </summary>
    enum ChooseItem
    {
        cloth = -1,
        scissors = 0,
        harmer = 1
    }

}
