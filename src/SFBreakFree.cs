/*
 * Runs a tap-to-fill bar whose ratio Length/barLength scales the "Bar" child; reaching 0 or 1
 * sends the Caster PlayerFail or PlayerWin and destroys this object, as does having no caster.
 */
using UnityEngine;

public class SFBreakFree : MonoBehaviour {
	
	private Transform bar;
	void Start () {
		bar = transform.FindChild("Bar");
	}
	
	void Update () {
		
		if(Length > 0){
			Length -= Time.deltaTime * 1.2f;
		}
		
		if(Input.GetMouseButtonDown(0)){
			// At 60 fps a click adds 0.25, against a drain of 1.2 per second, starting from 1.5 of
			// 3.
			Length += 15.0f * Time.deltaTime;
		}
		
		float p = Length / barLength;
		
		SetBarSize(p);
	}
	
	void SetBarSize(float size){
		
		if(Caster){
			size = Mathf.Clamp(size,0f,1f);
		
			Vector3 barScale = bar.localScale;
			barScale.x = size;
			bar.localScale = barScale;
		
			if(size <= 0){
				Caster.SendMessage("PlayerFail");
				
				Destroy(this.gameObject);
			}
			
			if(size >=1){
				Caster.SendMessage("PlayerWin");
				Destroy(this.gameObject);
			}
		}else{
			Destroy(this.gameObject);
		}

	}
	
	private float barLength = 3f;
	
	private float Length = 1.5f;
	
	private GameObject Caster;
	
	public void ImTheCaster(GameObject g){
		Caster = g;
	}
}
