/*
 * Puts the legacy particle renderer on the UI sorting layer, with order 1, at Awake.
 */
using UnityEngine;

public class SetPRSortingLayer : MonoBehaviour 
{
	void Awake () 
	{
		ParticleRenderer pr=GetComponent<ParticleRenderer>();
		pr.sortingLayerName="UI";
		pr.sortingOrder=1;
	}
}
