/*
 * Drifts upward one unit per second while fading every child sprite's alpha by one per second,
 * destroying itself once any sprite's alpha goes below zero.
 */
using UnityEngine;

public class SFDisperse : MonoBehaviour {

	private SpriteRenderer[] render;
	void Start () {
		render = GetComponentsInChildren<SpriteRenderer>();

		Color col= render[0].color;
		col.a = 1;
	}
	
	void Update () {
		transform.Translate(Vector3.up * Time.deltaTime);
		for(int i = 0;i < render.Length;++i){
			Color col= render[i].color;
			col.a -= Time.deltaTime;
			
			render[i].color = col;
			if(col.a < 0){
				Destroy(this.gameObject);
			}
		}
	}
}
