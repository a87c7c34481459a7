using UnityEngine;

/// <summary>
/// Added to the hero when he boards a vehicle: he flies level without gravity for flyTime seconds,
/// protected, and NormalState then ends the ride, which also removes the vehicle.
/// </summary>
public class SFDriveCloud : MonoBehaviour {

    SFCharactor m_Charactor;
    float time;
    float flyTime = 10f;
	void Awake () {
        rigidbody2D.gravityScale = 0f;
        m_Charactor = gameObject.GetComponent<SFCharactor>();
        m_Charactor.MakeInvincible();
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
    public void SetFlyTime(float s)
    {
        flyTime = s;
    }
    public void SetFlySpeed(float s)
    {
        m_Charactor.SetSpeed(s);
    }
    /// <summary>
    /// Ends the ride at once and leaves the hero's state alone, since it is called on death, on a
    /// capture and when another flight takes over. Disabled too, so no Update runs before the
    /// removal at the end of the frame.
    /// </summary>
    public void AutoDestroy()
    {
        enabled = false;
        Destroy(this);
    }
}
