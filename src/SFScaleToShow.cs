/*
 * Pops its object in: added to an object, it shrinks it to nothing at once and grows it back to
 * its own scale over showTime seconds, then removes itself. Added to a hidden object, it waits
 * until the object is shown, since Awake runs only then.
 */
using UnityEngine;

public class SFScaleToShow : MonoBehaviour
{
    Vector3 m_Scale;
    float time;
    float showTime = 0.3f;

    void Awake()
    {
        m_Scale = transform.localScale;
        transform.localScale = Vector3.zero;
    }

    void Update()
    {
        time += Time.deltaTime;
        if (time < showTime)
        {
            transform.localScale = Vector3.Lerp(Vector3.zero, m_Scale, time / showTime);
        }
        else
        {
            transform.localScale = m_Scale;
            // Removed when done, so the next show can add a new one.
            Destroy(this);
        }
    }

    /// <summary>
    /// Hidden before it finished: the full scale is put back, so a later show starts from it.
    /// </summary>
    void OnDisable()
    {
        transform.localScale = m_Scale;
        Destroy(this);
    }
}
