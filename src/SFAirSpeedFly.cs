/*
 * Temporary flight component: it removes gravity, sets the character's speed to 12, eases the
 * object's height toward y=1.5 each frame while zeroing its velocity, then after flyTime seconds
 * restores the character's normal state and removes itself.
 */
using UnityEngine;

public class SFAirSpeedFly : MonoBehaviour {

    SFCharactor m_Charactor;
    float time;
    float speed;
    float angle;
    float flyTime = 1f;
	void Awake () {
        rigidbody2D.gravityScale = 0f;
        m_Charactor = gameObject.GetComponent<SFCharactor>();
        m_Charactor.SetSpeed(12f);
        time = Time.time;
	}
	void Update () {
        Vector3 pos = transform.position;
        pos.y = Mathf.Lerp(pos.y,1.5f,Time.deltaTime*2f);
        transform.position = pos;
        rigidbody2D.velocity = Vector2.zero;
        if (Time.time - time > flyTime)
        {
            m_Charactor.NormalState();
            Destroy(this);
        }
	}
    /// <summary>
    /// Only matters if called before flyTime has passed, since the timer started in Awake.
    /// </summary>
    public void SetFlyTime(float s)
    {
        flyTime = s;
    }
    public void SetFlySpeed(float s)
    {
        m_Charactor.SetSpeed(s);
    }
}
