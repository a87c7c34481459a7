using UnityEngine;

/// <summary>
/// Destroys its object time seconds after Start, 0.5 by default.
/// </summary>
public class AutoDestroy : MonoBehaviour {
	public float time=0.5f;
	// Use this for initialization
	void Start () {
		Destroy(gameObject,time);
	}
}
