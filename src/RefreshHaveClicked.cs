/*
 * Clears the shared draw lock on click, so draws and menu navigation work again.
 */
using UnityEngine;

public class RefreshHaveClicked : MonoBehaviour 
{
	void OnClick()
	{
		LuckDrawClick.haveClicked=false;
	}
}
