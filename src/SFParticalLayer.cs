using UnityEngine;

public class SFParticalLayer : MonoBehaviour {
	public int sortLayer;
	public string Layer = "Default";
	// Use this for initialization
	void Start () {
		// Sets the layer and order once at start; later changes to the fields are not applied.
		particleSystem.renderer.sortingLayerName = Layer;
		particleSystem.renderer.sortingOrder = sortLayer;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
