/*
 * Exposes inspector-set nicknames, avatars and scores through a static instance that is set in
 * Start.
 */
using UnityEngine;

public class PKInfo : MonoBehaviour
{
	
	public static PKInfo instance;
	
	public string[] Nickname;
	public Texture[] Avatar;
	public int[] Scores;
	
	// Use this for initialization
	void Start ()
	{
		instance = this;
	}
}
