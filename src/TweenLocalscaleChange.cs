/*
 * Toggles Contain with its TweenScale on click, and ignores clicks while SFTouchSystem.islock is
 * set.
 */
using UnityEngine;

public class TweenLocalscaleChange : MonoBehaviour {

	public GameObject Contain;
	public float mDelay;
	public Vector3 From;
	public Vector3 To;
	public float mDuration;
	private TweenScale ts;

	void OnClick()
	{
		if (SFTouchSystem.islock)
			return;
		// At 95% size or less Contain counts as closed and is activated first. Otherwise the same
		// tween plays and Contain is deactivated after mDuration.
		if(Contain.transform.localScale.x <= 0.95f)
		{
			Contain.SetActive(true);
			ts = Contain.GetComponent<TweenScale>();
			ts.from = From;
			ts.to = To;
			ts.delay = mDelay;
			ts.duration = mDuration;
			ts.ResetToBeginning();
			ts.PlayForward();
		}
		else
		{

			ts = Contain.GetComponent<TweenScale>();
			ts.from = From;
			ts.to = To;
			ts.delay = mDelay;
			ts.duration = mDuration;
			ts.ResetToBeginning();
			ts.PlayForward();
			this.Invoke("SetMyActive", mDuration);
		}
	}
	
	void SetMyActive()
	{
		Contain.SetActive(false);
	}
}
