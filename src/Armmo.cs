/*
 * A player shot that moves right at speed units per second each frame and, in Rota style, also
 * spins 1080 degrees per second. On touching an Enermy-tagged collider it reports the hit, spawns
 * Effect or a default attack effect, and destroys itself.
 */
using UnityEngine;

public class Armmo : MonoBehaviour {
	public enum Style{Rota,Straight};
	public Style ArmmoStyle=Style.Rota;
	private GameObject Owner;
	public GameObject Effect;
	public float speed;
	private int Damage=1;
	private float distance=1;
	
	// Update is called once per frame
	void Update () {
		if (ArmmoStyle==Style.Rota) {
			transform.Rotate(Vector3.forward*1080*Time.deltaTime);
		}
			PlayerArmo();
	}
	
	public void SetSpeed(float s)
	{
		speed=s;
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag=="Enermy") {
			HitTheTarget(other.gameObject);
			if (Effect) {
				Instantiate(Effect,other.transform.position,transform.rotation);
			}else {
				SFEffectCreator.GetSingleTone().GetXiaoYAttackEffect(transform.position);
			}
			Destroy(gameObject);
		}
	}
	
	void PlayerArmo()
	{
		transform.Translate(Vector3.right*Time.deltaTime*speed);
		// The shot is removed once it is more than distance units right of the camera. With the
		// default distance of 1 and the camera at x 0, that happens when its x passes 1.
		if (transform.position.x-Camera.main.transform.position.x>distance) {
			Destroy(gameObject);
		}
	}
	
	void HitTheTarget(GameObject g)
	{
		// With no Owner set, the hit goes to the game manager together with the target and this
		// shot's position.
		if (Owner) {
			Owner.SendMessage("HitTheTarget");
		}else {
			SFGameManager.Manager().HitTheTargt(g,transform.position);
		}
	}
	
	public void SetDistance(float d)
	{
		distance=d;
	}
}
