/*
 * Each frame, refreshes the inherited CurrentState through CheckState and mirrors it onto the lock
 * icon, the click handler's lockin and unbuy flags, and ismine. Only BeChose sets ismine to true.
 */
using UnityEngine;

public class CPSpriteChange : SpriteChange {

	// Update is called once per frame
	void Update () {
		CheckState();
		switch(CurrentState)
		{
		case BoxButtonState.Normal:
			Lock.SetActive(false);
			click.lockin=false;
			click.unbuy=false;
			ismine=false;
			break;
		case BoxButtonState.BeChose:
			Lock.SetActive(false);
			click.lockin=false;
			click.unbuy=false;
			ismine=true;
			break;
		// Lockin and Unbuy each set just their own click flag, so the other flag keeps whatever
		// value it had before.
		case BoxButtonState.Lockin:
			Lock.SetActive(true);
			
			click.lockin=true;
			ismine=false;
			break;
		case BoxButtonState.Unbuy:
			ismine=false;
			Lock.SetActive(false);
			click.unbuy=true;
			break;
			
		default:
			break;
		}
	}
}
