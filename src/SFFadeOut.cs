/*
 * Fades this sprite from opaque to transparent over about one second, then calls HideDark and
 * removes only this component.
 */
using UnityEngine;

public class SFFadeOut : MonoBehaviour {
	
	private SpriteRenderer render;
	void Start () {
		render = this.GetComponent<SpriteRenderer>();
		Color col = render.color;
		col.a = 1f;
		render.color = col;
	}
	
	void Update () {
		
		Color col = render.color;
		
		col.a -= Time.deltaTime;
		
		render.color = col;
		
		if(col.a < 0f){
			
			SFGameManager.Manager().HideDark();
			
			Destroy(this);
		}
	}
}
