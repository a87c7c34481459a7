/*
 * State of one weapon or armour tile. Every tile is owned, so its only state is whether the
 * view's checkbox sits on it (ismine), which WAMarketItemClick reads to pick or drop the item.
 * The tiles stand in rows of three, so the check compares both x and y with the tile's offset.
 */
using UnityEngine;

public class WASpriteChange : MonoBehaviour {

	[HideInInspector]
	public Transform checkbox;
	[HideInInspector]
	public bool ismine;
	
	protected WAMarketItemClick click;

	void Start(){
		click = GetComponent<WAMarketItemClick>();
	}
	
	public void InvokeAfterTime(){
		// Delayed 0.42 s, so the grids have laid the tiles out before the checkbox moves.
		Invoke("Init",0.42f);
	}
	
	/// <summary>
	/// Puts the checkbox at the tile's offset, which CheckState reads as selected.
	/// </summary>
	public void Init(){
		checkbox.gameObject.SetActive(true);
		checkbox.position = new Vector3(transform.position.x + click.xoffset,transform.position.y + click.yoffset,transform.position.z);
	}
	
	void Update(){
		CheckState();
	}
	
	protected void CheckState(){
		float dx = checkbox.position.x - (transform.position.x + click.xoffset);
		float dy = checkbox.position.y - (transform.position.y + click.yoffset);
		ismine = checkbox.gameObject.activeSelf && Mathf.Abs(dx) < 0.1f && Mathf.Abs(dy) < 0.1f;
	}
}
