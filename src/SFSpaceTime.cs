/*
 * Runs a theme-change screen effect: Start fires the light-speed and space-time line effects at
 * the player, makes this sprite opaque and sets a point 6 units right of the camera. Once the
 * camera is over 6 units past that point, the sprite fades at one alpha unit per second and
 * ActiveFlyingRoad is called each frame. At zero alpha it hides the darkness and removes this
 * component.
 */
using UnityEngine;

public class SFSpaceTime : MonoBehaviour
{
    SpriteRenderer render;
    float time;
    GameObject spaceTimeLine;
    Vector3 conectPos;
    // Use this for initialization
    void Start()
    {
        render = GetComponent<SpriteRenderer>();
        Transform playerTransform = SFGameManager.Manager().GetPlayerObj().transform;
        SFEffectCreator.GetSingleTone().GetLightSpeedEffect(playerTransform.position);
        spaceTimeLine = SFEffectCreator.GetSingleTone().GetSpaceTimeLineEffect(playerTransform.position, playerTransform);
        Color color = render.color;
        color.a = 1; //恢复其alpha值
        render.color = color; //将颜色传入renderer.color属性中
        time = Time.time;
        conectPos = Camera.main.transform.position + Vector3.right*6;
    }

    // Update is called once per frame
    void Update()
    {
        if (Camera.main.transform.position.x  - conectPos.x > 6)
        {
            //屏幕效果
            Color color = render.color;
            color.a -= Time.deltaTime;
            render.color = color;
            if (color.a <= 0)
            {

                SFGameManager.Manager().HideDark();
                Destroy(this);
            }
            SFGameManager.Manager().ActiveFlyingRoad();
        }
    }

    /// <summary>
    /// Start overwrites this point, so a call only lasts if it is made after Start.
    /// </summary>
    public void SetConectPoint(Vector3 pos)
    {
        conectPos = pos;
    }
 }
