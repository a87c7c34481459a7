/*
 * Plays a scale tween on Contain when another script calls ChangeScale, as TweenFrom does.
 */
using UnityEngine;

public class TopItemTweenScale : MonoBehaviour {

	public GameObject Contain;
	public float mDelay;
	public Vector3 From;
	public Vector3 To;
	public float mDuration;
	private TweenScale ts;

	public void ChangeScale()
	{
		// A container at 95% size or less counts as closed and is activated first. An open one
		// plays the same From-to-To tween and is deactivated once mDuration has passed.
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
