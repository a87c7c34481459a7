/*
 * A grand-prize draw button. On click, if the static LuckDrawClick lock is clear and the player
 * has at least 580 diamonds, it spends 580 diamonds through LuckDraw and awards grandPrix. It then
 * shows Tip for about 5 seconds before hiding it, clearing the lock and creating a new grand
 * prize. With fewer diamonds it opens the confirm window instead.
 */
using UnityEngine;

public class TimesDrawBingo : MonoBehaviour {

	private TweenAlpha ConfirmTweenAlpha;
	private TweenScale ConfirmTweenScale;
	private ShowConfirmWindow MyConfirmWin;
	private Transform Tip;
	private UITexture TipTexture;
	public static LuckSceneManager.GrandPrix grandPrix;
	private bool success;
	private float time=0;
	
	// Use this for initialization
	void Start () {
		// Tip, its texture, the tweens and the confirm window are all taken from the
		// LuckSceneManager singleton at start.
		Tip=LuckSceneManager.Single().Tip;
		TipTexture=LuckSceneManager.Single().TipTexture;
		ConfirmTweenAlpha=LuckSceneManager.Single().ConfirmTweenAlpha;
		ConfirmTweenScale=LuckSceneManager.Single().ConfirmTweenScale;
		MyConfirmWin=LuckSceneManager.Single().scw;
			
	}
	
	// Update is called once per frame
	void Update () {
		if (success) {
				// time counts up only while success is set. Once it reaches 5 seconds, the reset
				// below runs in a single frame and zeroes time for the next win.
				if (time<5) {
				time+=Time.deltaTime;
					Tip.gameObject.SetActive(true);
			} else {
				time=0;
				success=false;
				LuckDrawClick.haveClicked=false;
				Tip.gameObject.SetActive(false);
				LuckSceneManager.Single().CreateNewGrandPrix();
			}
		}
	}
	
	private void OnClick(){
		if (LuckDrawClick.haveClicked==false) {
			LuckDrawClick.haveClicked=true;
			// The check needs at least 580 diamonds, the same amount that is then deducted by
			// passing "-580".
			if (MyTreasure.mDiamond>=580) {
				LuckdrawManager.GetSingle().LuckDraw("diamond","-580");
				success=true;
				// grandPrix is static, so the prize awarded is whatever was last assigned to it.
				Success(grandPrix.Type,grandPrix.Detail);
			} else {
				MyConfirmWin.ShowConfirmWin(ConfirmTweenScale,ConfirmTweenAlpha);
				return;
			}
		} else {
			return;
		}
	}
	
	private void Success(string Type,string detail){
		Debug.Log("抽中特等奖:"+Type + detail);
		LuckdrawManager.GetSingle().LuckDraw(Type,detail);			
	}
}
