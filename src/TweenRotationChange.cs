/*
 * Restarts a From-to-To rotation tween on Contain on each click.
 */
using UnityEngine;

public class TweenRotationChange : MonoBehaviour {

	public GameObject Contain;
	public float mDelay;
	public Vector3 From;
	public Vector3 To;
	public float mDuration;
	private TweenRotation tr;
	void Start()
	{
		tr = Contain.GetComponent<TweenRotation>();
	}
	void OnClick()
	{
		// The tween is fetched again on each click because Contain is public and may have changed
		// since Start.
		tr = Contain.GetComponent<TweenRotation>();
		tr.from = From;
		tr.to = To;
		tr.delay = mDelay;
		tr.duration = mDuration;
		tr.ResetToBeginning();
		tr.PlayForward();
	}
}
