/*
 * Versus-system component with private Player and Enermy GameObject fields.
 */
using UnityEngine;

public class SFVSGameManager : MonoBehaviour
{
	private GameObject Player;
	private GameObject Enermy;

	void Start ()
	{
	
	}

	void CallThePlayer()
	{

	}

	void Update ()
	{
	
	}

	void Prepare()
	{
	}

	void Fight()
	{
	}


}
