/*
 * Shows a tip sprite group that, after a quarter second, drifts upward one unit per second while
 * each child sprite loses one alpha unit per second, and destroys itself once a sprite's alpha
 * drops below zero.
 */
using UnityEngine;

public class SFPerfectTip : MonoBehaviour {

    private SpriteRenderer[] render;
    private float time;

 
    void Start()
    {
        render = GetComponentsInChildren<SpriteRenderer>();
        Color color = render[0].color;
        color.a = 1; //恢复其alpha值
        render[0].color = color;
        time = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        if (Time.time - time > 0.25)
        {
            transform.Translate(Vector3.up * Time.deltaTime);
            for (int i = 0; i < render.Length; i++)
            {
                Color color = render[i].color;
                color.a -= Time.deltaTime;
                render[i].color = color;
                if (color.a < 0)
                {
                    Destroy(gameObject);
                }
            }

        }
    }
}
