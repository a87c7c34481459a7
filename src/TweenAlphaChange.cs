/*
 * Fades Contain with its TweenAlpha on click.
 */
using UnityEngine;

public class TweenAlphaChange : MonoBehaviour {

	public GameObject Contain;
	public float mDelay;
	public float From;
	public float To;
	public float mDuration;
	private TweenAlpha ta;

	void OnClick()
	{
		// A fully transparent UISprite counts as hidden and is activated before fading. Otherwise
		// the fade plays and Contain is deactivated after mDuration; Contain needs a UISprite for
		// this check.
		if(Contain.GetComponent<UISprite>().color.a == 0)
		{
			Contain.SetActive(true);
			ta = Contain.GetComponent<TweenAlpha>();
			ta.from = From;
			ta.to = To;
			ta.delay = mDelay;
			ta.duration = mDuration;
			ta.ResetToBeginning();
			ta.PlayForward();
		}
		else
		{
			ta = Contain.GetComponent<TweenAlpha>();
			ta.from = From;
			ta.to = To;
			ta.delay = mDelay;
			ta.duration = mDuration;
			ta.ResetToBeginning();
			ta.PlayForward();
			this.Invoke("SetMyActive", mDuration);
		}
	}

	void SetMyActive()
	{
		Contain.SetActive(false);
	}
}
