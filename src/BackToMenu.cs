/*
 * Loads the Menu scene on click, but ignores the click while a lucky draw is still showing its
 * result.
 */
using UnityEngine;

public class BackToMenu : MonoBehaviour
{
	void OnClick()
	{
		if(LuckDrawClick.haveClicked==false)
		{
			Application.LoadLevel("Menu");
		}
	}
}
