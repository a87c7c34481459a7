/*
 * Static and instance helpers for touch input: a left-of-camera test, a point hit test against a
 * collider, double-click detection and a global lock flag.
 */
using UnityEngine;

public class SFTouchSystem : MonoBehaviour {
    public static bool islock;

	public static bool OnTouchLeft(Vector3 pos){
		// True when the touched point lies left of the camera's x, i.e. on the left half of a
		// camera centred on its position.
		if(Camera.main.ScreenToWorldPoint(pos).x <Camera.main.transform.position.x ){
			return true;
		}
		return false;
	}

	public bool OnTouch(Collider2D other,Vector3 pos){
		Vector3 worldPos = Camera.main.ScreenToWorldPoint(pos);
		// OverlapPoint returns a single collider, so when several overlap the point, only that one
		// is compared.
		if(Physics2D.OverlapPoint(worldPos)==other){
			return true;
		}
		return false;
	}
    bool hadClick =false;
    float lastClickTime;
    /// <summary>
    /// A second call within 0.25 seconds returns true and clears hadClick, so a third call starts a
    /// new pair. For example, calls at 1.0, 1.2 and 1.3 return false, true, false.
    /// </summary>
    public  bool isDoubleClick()
    {
        if (Time.time - lastClickTime < 0.25f && hadClick)
        {
            hadClick = false;
            return true;
        }
        else
        {
            hadClick = true;
            lastClickTime = Time.time;
            return false;
        }
    }

    public static void Lock(){
        islock = true;
    }

    public static void UnLock(){
        islock = false;
    }
}
