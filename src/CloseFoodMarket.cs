/*
 * Clicking shrinks the food container with its TweenScale from FoodScaleFrom to FoodScaleTo after
 * FoodDelay. This happens only when the container's x scale is exactly 0.8, the same as the
 * default FoodScaleFrom.
 */
using UnityEngine;

public class CloseFoodMarket : MonoBehaviour {
	
	public Transform FoodContainer;
	private TweenScale FoodTS;
	public float FoodDelay;
	
	public float mDuration = 0.3f;
	public Vector3 FoodScaleFrom = new Vector3(0.8f, 0.8f, 0.8f);
	public Vector3 FoodScaleTo = new Vector3(0.001f, 0.001f, 0.001f);
	
	void Start (){
		FoodTS=FoodContainer.GetComponent<TweenScale>();
	}
	
	void OnClick()
	{
		if(FoodContainer.localScale.x==0.8f)
		{
			this.CloseFoodWin(FoodTS);
		}
	}
	
	public void CloseFoodWin(TweenScale food)
	{
		food.from = FoodScaleFrom;
		food.to = FoodScaleTo;
		food.delay = FoodDelay;
		food.duration = mDuration;
		// The tween is reset first so it always replays from the new start value, even if it has
		// run before.
		food.ResetToBeginning();
		food.PlayForward();
	}
}
