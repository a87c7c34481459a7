/*
 * Pause panel. It registers itself with SFGameManager and hides itself on start. While active, it
 * checks every touch against the resume and once-more buttons.
 */
using UnityEngine;

public class SFStopPanel : SFTouchSystem
{

	private Collider2D m_ResumeButton;
	private Collider2D m_OnceMoreButton;
	// Use this for initialization
	void Start ()
	{
		m_ResumeButton = transform.FindChild("resume").collider2D;
		
		m_OnceMoreButton = transform.FindChild("OnceMore").collider2D;
		
		// Registration comes before the panel deactivates itself. Once inactive, Update stops
		// until something reactivates the panel.
		SFGameManager.Manager().ImTheStopPanel(gameObject);
		
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.touchCount > 0)
		{
			for(int i = 0;i < Input.touchCount;i++)
			{
				Vector3 touchPos = Input.GetTouch(i).position;
				// Both buttons are tested for each touch, so touches on both in one frame call
				// Resume and ReStart.
				if (OnTouch(m_ResumeButton,touchPos))
				{
					SFGameManager.Manager().Resume();
				}
				if (OnTouch(m_OnceMoreButton,touchPos))
				{
					SFGameManager.Manager().ReStart();
				}
			}
		}
	}
}
