// Stand-in for the NGUI plug-in's controls (UIWidgetContainer, UIProgressBar, UIScrollBar): the members the game calls.
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}

public class UIProgressBar : UIWidgetContainer
{
	float mValue = 1f;

	// Kept between 0 and 1, as NGUI does.
	public float value
	{
		get { return mValue; }
		set { mValue = value < 0f ? 0f : (value > 1f ? 1f : value); }
	}
}

public class UIScrollBar : UIProgressBar
{
}
