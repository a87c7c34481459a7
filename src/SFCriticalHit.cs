using UnityEngine;

/// <summary>
/// Empty behaviour; it only attaches a named component.
/// </summary>
public class SFCriticalHit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
