/*
 * Shows a short flash where a button is touched. The effect prefab is loaded on first use; each
 * effect is destroyed effectTime seconds after it appears. The effect is returned so a caller can
 * parent it to the button it belongs to.
 */
using UnityEngine;

public class SFButtonTouchEffect : MonoBehaviour
{
    GameObject Effect;

    float effectTime = 0.5f;

    static SFButtonTouchEffect manager;

    /// <summary>
    /// Lazily creates a host object the first time it is asked for, and again if that object has
    /// been destroyed with its scene.
    /// </summary>
    public static SFButtonTouchEffect GetManager()
    {
        if (!manager)
        {
            GameObject host = new GameObject("ButtonTouchEffect");
            host.AddComponent<SFButtonTouchEffect>();
            manager = host.GetComponent<SFButtonTouchEffect>();
        }
        return manager;
    }

    public GameObject TouchEffect(Vector3 pos, Vector3 scale)
    {
        if (!Effect)
        {
            Effect = Resources.Load("Effect/ButtonTouch") as GameObject;
        }
        GameObject effect = Instantiate(Effect, pos, Quaternion.identity) as GameObject;
        effect.transform.localScale = scale;
        Destroy(effect, effectTime);
        return effect;
    }
}
