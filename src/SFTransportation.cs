/*
 * Vehicle. On spawn, it attaches itself to the player at offset and adds SFDriveCloud with flyTime
 * and speed 30. While it exists, coins it touches get SFAutoTrace. When it is destroyed, it spawns
 * AfterFlyObj at its position if one is set.
 */
using UnityEngine;

public class SFTransportation : MonoBehaviour
{
	public Vector3 offset;
	public GameObject AfterFlyObj;
	public float flyTime = 10;
	// Use this for initialization
	void Start ()
	{
		SFGameManager.Manager().GetPlayerObj().GetComponent<SFCharactor>().ImTheTransportation(this.gameObject, offset);
		SFGameManager.Manager().GetPlayerObj().AddComponent<SFDriveCloud>().SetFlyTime(flyTime);
		// Reads back the SFDriveCloud added on the line above to set its speed.
		SFGameManager.Manager().GetPlayerObj().GetComponent<SFDriveCloud>().SetFlySpeed(30);
		
	}
	
	void OnDestroy()
	{
		if(AfterFlyObj)
		{
			Instantiate(AfterFlyObj,transform.position,Quaternion.identity);
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag == "Coin")
		{
			other.gameObject.AddComponent<SFAutoTrace>();
		}
	}
}
