/*
 * Rampage projectile that flies right at 15 units per second in world space, destroying hazards
 * and hitting enemies.
 */
using UnityEngine;

public class SFGuanYuRampage : SFRampageBase {

    int level;
	void Update () {
        transform.Translate(-Vector3.left * Time.deltaTime * 15, Space.World);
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
            // Range(800, 1500) excludes 1500; level 3 adds 270, giving 1070 to 1769.
            int power = Random.Range(800, 1500);
            power+=level*90;
            other.SendMessage("UnderAttack", power, SendMessageOptions.DontRequireReceiver);
            SFEffectCreator.GetSingleTone().GetXiaoYAttackEffect(other.transform.position);
        }
    }
    public void SetLevel(int l)
    {
        level = l;
    }
}
