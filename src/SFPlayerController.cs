/*
 * Places the on-screen buttons at the edges of the camera view and turns input into messages sent
 * to the player object. Start positions the four button colliders and hides the stop button. Each
 * frame, unless the character is in the Over state, new touches choose stop, rampage, jump or
 * attack by where they land, and held touches ask for a long jump. In the Windows editor, mouse
 * and Space send the same messages.
 */
using UnityEngine;

public class SFPlayerController : SFTouchSystem
{
    GameObject Player;
    Collider2D ButtonJump;
    Collider2D ButtonAttack;
    Collider2D ButtonBoom;
    Collider2D ButtonStop;
    SFCharactor m_charactor;
    /// <summary>
    /// Static and shared across instances; Start resets it to false, so a new scene begins with
    /// touch input on.
    /// </summary>
    public static bool isGameStoping;

    // Use this for initialization
    void Start()
    {
        Player = SFGameManager.Manager().GetPlayerObj();
        ButtonJump = transform.FindChild("ButtonJump").collider2D;
        ButtonAttack = transform.FindChild("ButtonAttack").collider2D;
        ButtonBoom = transform.FindChild("ButtonBoom").collider2D;
        ButtonStop = transform.FindChild("ButtonStop").collider2D;

        //按钮位置
        float halfWidth = Camera.main.orthographicSize *Screen.width/Screen.height ;
        float halfHeight = Camera.main.orthographicSize ;
        ButtonStop.transform.position = new Vector3(halfWidth -0.5f, halfHeight - 0.5f, 0);
        // Buttons sit one unit in from the edges: in that example jump ends at (7.89, -4), attack
        // at (-7.89, -4) and rampage at (-7.89, 1), as world positions from the origin.
        halfWidth-=1.0f;
        Vector3 posJump = ButtonJump.transform.position;
        Vector3 posAttack = ButtonAttack.transform.position;
        Vector3 posBoom = ButtonBoom.transform.position;
        Vector3 posStop = ButtonStop.transform.position;
        halfHeight-=1;
        posAttack.y = posJump.y = -halfHeight;
        posBoom.y = 1.0f;
        posJump.x = halfWidth;
        posAttack.x = -halfWidth;
        posBoom.x = posAttack.x;
        posStop.x = posJump.x+0.5f;
        posStop.y = halfHeight + 0.5f;


        ButtonJump.transform.position = posJump;
        ButtonAttack.transform.position = posAttack;
        ButtonBoom.transform.position = posBoom;

        m_charactor = Player.GetComponent<SFCharactor>();//获取人物控制脚本

        isGameStoping = false;

        ButtonStop.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (m_charactor.m_state != SFCharactor.State.Over)
        {
            if (!isGameStoping)
            {
                if (Input.touchCount > 0)
                {
                    for (int i = 0; i < Input.touchCount; i++)
                    {
                        Vector3 screenPos = Input.GetTouch(i).position;
                        if (Input.GetTouch(i).phase == TouchPhase.Began)
                        {
                            // A touch that starts on the stop button only pauses.
                            if (OnTouch(ButtonStop, screenPos))
                            {
                                if (Time.timeScale > 0)
                                {
                                    SFGameManager.Manager().GameStop();
                                }
                            }
                            else if (OnTouch(ButtonBoom, screenPos))
                            {
                                SFButtonTouchEffect.GetManager().TouchEffect(ButtonBoom.transform.position, Vector3.one).transform.parent = ButtonBoom.transform;
                                Player.SendMessage("Rampage");
                            }
                            else
                            {
                                // A new touch outside the left area sends both
                                // TrebleClickJumpButton and DoubleJump in that order; one inside
                                // it sends Attack.
                                if (!OnTouchLeft(screenPos))
                                {
                                    Player.SendMessage("TrebleClickJumpButton");
                                }
                                if (!OnTouchLeft(screenPos))
                                {
                                    Player.SendMessage("DoubleJump");
                                }
                                if (OnTouchLeft(screenPos))
                                {
                                    Player.SendMessage("Attack");
                                }
                            }
                        }
                        else if (Input.GetTouch(i).phase == TouchPhase.Stationary)
                        {
                            if (!OnTouchLeft(screenPos))
                            {
                                Player.SendMessage("LongPressJumpButton");
                            }


                        }
                    }
                }
            }
            // Left click acts as the jump side, right click as attack and Space as rampage; a held
            // left button sends LongPressJumpButton every frame, and a left click on the stop
            // button also sends the jump messages.
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    if (OnTouch(ButtonStop, Input.mousePosition))
                    {
                        if (Time.timeScale > 0)
                        {
                            SFGameManager.Manager().GameStop();
                        }
                    }
                }
                if (Input.GetMouseButton(0))
                {
                    Player.SendMessage("LongPressJumpButton");
                }

                if (Input.GetMouseButtonDown(0))
                {
                    Player.SendMessage("TrebleClickJumpButton");
                }
                if (Input.GetMouseButtonDown(0))
                {
                    Player.SendMessage("DoubleJump");
                }

                if (Input.GetMouseButtonDown(1))
                {
                    Player.SendMessage("Attack");
                }

                if (Input.GetKeyDown(KeyCode.Space))
                {
                    Player.SendMessage("Rampage");
                }
            }
        }
    }
    
    /// <summary>
    /// The only way in this class to show the stop button again after Start hides it.
    /// </summary>
    public void ActiveStopButton()
    {
        ButtonStop.gameObject.SetActive(true);
    }
}
