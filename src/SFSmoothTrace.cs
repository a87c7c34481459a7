using UnityEngine;

/// <summary>
/// Rotates once at Start toward a point 2 units left of and 0.5 above Target.
/// </summary>
public class SFSmoothTrace : MonoBehaviour {
	public Transform Target;
	// Use this for initialization
	void Start () {
		transform.rotation=Quaternion.Euler(0,0,-ConvertAngle());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	float ConvertAngle()
	{
		float dx=Target.position.x-2-transform.position.x;
		float dy=Target.position.y-transform.position.y+0.5f;
		// Atan2(x, y) measures from the up axis, so a target straight above gives 0 degrees.
		float radians=Mathf.Atan2(dx,dy);
		return radians*180/Mathf.PI;
	}
}
