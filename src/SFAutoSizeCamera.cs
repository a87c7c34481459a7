/*
 * Sets the orthographic size once: 1.1 below a 1.7 width-to-height ratio, otherwise 0.9.
 */
using UnityEngine;

public class SFAutoSizeCamera : MonoBehaviour
{
	void Start ()
	{
		float ratio = (float)Screen.width/(float)Screen.height;
		float minRatio = 1.7f;
		if(ratio < minRatio)
		{
			GetComponent<Camera>().orthographicSize = 1.1f;
		}
		else
		{
			GetComponent<Camera>().orthographicSize = 0.9f;		
		}
	}
}
