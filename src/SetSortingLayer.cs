/*
 * Puts this particle system's renderer on the UI sorting layer, with order 1, at Awake.
 */
using UnityEngine;

public class SetSortingLayer : MonoBehaviour 
{
	void Awake () 
	{
		ParticleSystem ps=GetComponent<ParticleSystem>();
		ps.renderer.sortingLayerName="UI";
		ps.renderer.sortingOrder=1;
	}
}
