using UnityEngine;

/// <summary>
/// Parents the background to the main camera so it follows the view.
/// </summary>
public class SFBG : MonoBehaviour {

	private Transform BG;
	private Transform Kim;
	// Use this for initialization
	void Start () {
		transform.parent=Camera.main.transform;
	}
}
