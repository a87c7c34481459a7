using UnityEngine;

/// <summary>
/// Draws the trail on the UI sorting layer.
/// </summary>
public class SFLineTrailLayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<TrailRenderer>().sortingLayerName="UI";
	}
}
