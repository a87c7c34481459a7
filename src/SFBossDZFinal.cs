using UnityEngine;

/// <summary>
/// Empty MonoBehaviour; both Unity callbacks do nothing.
/// </summary>
public class SFBossDZFinal : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
