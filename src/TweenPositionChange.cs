/*
 * Slides Contain with its TweenPosition on click, and ignores clicks while SFTouchSystem.islock is
 * set.
 */
using UnityEngine;

public class TweenPositionChange : MonoBehaviour {

	public GameObject Contain;
	public float mDelay;
	public float mDutation;
	public Vector3 From;
	public Vector3 To;
	private TweenPosition tp;
	void Start()
	{
		tp = Contain.GetComponent<TweenPosition>();
	}
	void OnClick()
	{
		if (SFTouchSystem.islock)
			return;
		// An x position beyond 1 counts as off screen, so Contain is activated first. Otherwise it
		// is deactivated once mDutation has passed.
		if(Contain.transform.position.x>1)
		{
			Contain.SetActive(true);
			// The tween is fetched again here because TweenFrom and TweenTo may reassign Contain
			// after Start.
			tp = Contain.GetComponent<TweenPosition>();
			tp.from = From;
			tp.to = To;
			tp.delay = mDelay;
			tp.duration = mDutation;
			tp.ResetToBeginning();
			tp.PlayForward();
		}
		else
		{
			tp = Contain.GetComponent<TweenPosition>();
			tp.from = From;
			tp.to = To;
			tp.delay = mDelay;
			tp.duration = mDutation;
			tp.ResetToBeginning();
			tp.PlayForward();
			this.Invoke("SetMyActive", mDutation);
		}
	}

	void SetMyActive()
	{
		Contain.SetActive(false);
	}
}
