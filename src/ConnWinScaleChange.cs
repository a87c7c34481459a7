/*
 * Click-driven scale tween on a container. It does nothing while the x scale is at least 0.7. At
 * or below 0.01, it activates the container and plays From to To. Between those limits, it plays
 * the tween and deactivates the container mDuration seconds after the click.
 */
using UnityEngine;

public class ConnWinScaleChange : MonoBehaviour {

	public GameObject Contain;
	public float mDelay;
	public Vector3 From;
	public Vector3 To;
	public float mDuration;
	private TweenScale ts;
	
	void OnClick()
	{
		if(Contain.transform.localScale.x>=0.7f)
		{
			return;
		}
		if(Contain.transform.localScale.x<=0.01f)
		{
			// The container is activated before the tween so the scale-up is visible.
			Contain.SetActive(true);
		
			ts=Contain.GetComponent<TweenScale>();
			ts.from = From;
			ts.to = To;
			ts.delay = mDelay;
			ts.duration = mDuration;
			ts.ResetToBeginning();
			ts.PlayForward();
		}
		else
		{
			ts=Contain.GetComponent<TweenScale>();
			ts.from = From;
			ts.to = To;
			ts.delay = mDelay;
			ts.duration = mDuration;
			ts.ResetToBeginning();
			ts.PlayForward();
			// Deactivation is timed from the click using mDuration alone; mDelay is not added.
			Invoke("SetMyActive",mDuration);
		}
	}
	
	void SetMyActive()
	{
		Contain.SetActive(false);
	}
}
