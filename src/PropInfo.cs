/*
 * Holds prop names, pictures and coin prices behind a static instance, indexed by row number minus
 * one.
 */
using UnityEngine;

public class PropInfo : MonoBehaviour
{
	
	public static PropInfo instance;
	
	public string[] Prop;
	public Texture[] Avatar;
	public int[] Coin;
	
	// Use this for initialization
	void Start ()
	{
		instance = this;
	}
	
}
