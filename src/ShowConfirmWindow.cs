/*
 * Opens a window by activating and replaying a scale tween and an alpha tween with one shared
 * delay and duration taken from the inspector. ResetToBeginning makes a repeated call replay from
 * the start values.
 */
using UnityEngine;

public class ShowConfirmWindow : MonoBehaviour {
	
	public float  mDelay;
	
	public Vector3 ScaleFrom;
	public Vector3 ScaleTo =  Vector3.one;

	public float AlphaFrom;
	public float AlphaTo = 1f;

	public float mDuration = 0.3f;


	public void ShowConfirmWin(TweenScale ts,TweenAlpha ta){
		
		ts.gameObject.SetActive(true);
		ts.from = ScaleFrom;
		ts.to = ScaleTo;
		ts.delay = mDelay;
		ts.duration = mDuration;
		ts.ResetToBeginning();
		ts.PlayForward();
		
		ta.gameObject.SetActive(true);
		ta.from = AlphaFrom;
		ta.to = AlphaTo;
		ta.delay = mDelay;
		ta.duration = mDuration;
		ta.ResetToBeginning();
		ta.PlayForward();
		
	}
}
