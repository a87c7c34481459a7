/*
 * Shrinks a shadow as its object rises: the scale is 1 minus the distance to whatever is below,
 * clamped to 0 through 1. A height of 0.3 gives 0.7, and hitting nothing leaves the scale
 * unchanged.
 */
using UnityEngine;

public class SFShadow : MonoBehaviour {
	
	
	RaycastHit2D hit;
	// Update is called once per frame
	void Update () 
	{
		hit = Physics2D.Raycast(transform.position,-Vector3.up);
		
		if(hit.transform != null)
		{
			float scale = 1-hit.distance;
			scale = Mathf.Clamp(scale,0,1);
			transform.localScale = Vector3.one*scale;
		}
	}
}
