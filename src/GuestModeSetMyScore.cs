/*
 * Sits on the label that shows the player's own best score. A guest has no friends list, so the
 * label shows the best kept on the device (SFLocalBase). A signed-in player sees the best from
 * the server (MyInfo.MyScore). Awake sets the static accessor; Start shows the score once, and
 * ShowCharacter shows it again on a click.
 */
using UnityEngine;

public class GuestModeSetMyScore : MonoBehaviour {
	
	private static GuestModeSetMyScore single;
	private UILabel mScore;
	
	void Awake(){
		single = GetComponent<GuestModeSetMyScore>();
		mScore = GetComponent<UILabel>();
	}
	
	void Start(){
		SetMyScore();
	}
	
	public static GuestModeSetMyScore GetSingle(){
		return single;
	}
	
	public void SetMyScore(){
		if(SFPlayerDataManager.isTouristMode()){
			mScore.text = SFLocalBase.GetSingle().GetScore().ToString();
		}
		else{
			mScore.text = MyInfo.MyScore.ToString();
		}
	}
}
