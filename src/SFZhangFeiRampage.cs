/*
 * Rampage wave that grows by one unit of scale per second while moving right at 12 units per
 * second, destroying hazards and hitting enemies.
 */
using UnityEngine;

public class SFZhangFeiRampage : SFRampageBase {

    int level;
    int damage=300;
    float scale=1f;
	void Update () {
        scale += Time.deltaTime;
        transform.localScale = new Vector3(scale, scale, 1);
        transform.Translate(Vector3.right * Time.deltaTime * 12, Space.World);
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Hazard")
        {
            Destroy(other.gameObject);
            SFEffectCreator.GetSingleTone().GetSmokeEffect(other.transform.position);
        }
        if (other.tag == "Enermy")
        {
            // damage keeps each increase, so with level 2 the first enemy takes 400 and the second
            // 500.
            damage += level * 50;
            other.SendMessage("UnderAttack", damage, SendMessageOptions.DontRequireReceiver);
            SFEffectCreator.GetSingleTone().GetXiaoYAttackEffect(other.transform.position);
        }
    }
    public void SetLevel(int l)
    {
        level = l;
    }
}
