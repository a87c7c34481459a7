/*
 * Opens and closes a window with one scale tween. Opening grows it from FoodScaleFrom to
 * FoodScaleTo; closing swaps the two and then deactivates the object on a timer.
 */
using UnityEngine;

public class ShowFoodMarket : MonoBehaviour {

	private TweenScale mFood;

	public float FoodDelay = 0.3f;

	public float mDuration = 0.3f;

	public Vector3 FoodScaleFrom = new Vector3(0.001f,0.001f,0.001f);
	public Vector3 FoodScaleTo = new Vector3(1f,1f,1f);
	

	public void ShowFoodWin(TweenScale food){
		
		mFood = food;
		food.gameObject.SetActive(true);
		food.from = FoodScaleFrom;
		food.to = FoodScaleTo;
		food.delay = FoodDelay;
		food.duration = mDuration;
		food.ResetToBeginning();
		food.PlayForward();
		
	}
	
	public void CloseFoodWin(TweenScale food){
		// The tween is kept so that SetMyActive, called later by Invoke, knows which object to
		// hide.
		mFood = food;
		food.from = FoodScaleTo;
		food.to = FoodScaleFrom;
		food.delay = FoodDelay;
		food.duration = mDuration;
		food.ResetToBeginning();
		food.PlayForward();
		// The window is hidden once FoodDelay and the duration have both elapsed.
		Invoke("SetMyActive",FoodDelay + mDuration);
		
		
	}
	
	private void SetMyActive(){
		mFood.gameObject.SetActive(false);
	}
}
