/*
 * Versus-system component with empty Start and Update methods.
 */
using UnityEngine;

public class SFVSXiaoY : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
