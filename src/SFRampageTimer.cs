/*
 * Once effectTime seconds have passed since Start, sends ReleaseRampage to this object's
 * components once, then removes itself; no receiver is needed.
 */
using UnityEngine;

public class SFRampageTimer : MonoBehaviour {
    float startTime;
    public float effectTime = 5.0f;
    // Use this for initialization
    void Start () {
	    startTime = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
        if (Time.time - startTime > effectTime)
        {
            gameObject.SendMessage("ReleaseRampage", SendMessageOptions.DontRequireReceiver);
            Destroy(this);
        }
    }
}
