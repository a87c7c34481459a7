/*
 * Opens the supply container with a scale tween when clicked.
 */
using UnityEngine;

public class SupplyScaleChange : MonoBehaviour {

	public Transform SupplyContain;
	public Vector3 From;
	public Vector3 To;
	public float mDuration;
	private TweenScale ts;
	void OnClick()
	{
		// When the container already shows at more than 70% size, the restart waits 0.2 seconds;
		// otherwise it plays at once.
		if (SupplyContain.localScale.x > 0.7f) 
		{
			this.Invoke("ChangeScale", 0.2f);
		} 
		else 
		{
			ChangeScale();
		}
	}
	
	void ChangeScale()
	{
		SupplyContain.gameObject.SetActive(true);
		ts = SupplyContain.GetComponent<TweenScale>();
		ts.from = From;
		ts.to = To;
		ts.delay = 0f;
		ts.duration = mDuration;
		ts.ResetToBeginning();
		ts.PlayForward();
	}
	

}
