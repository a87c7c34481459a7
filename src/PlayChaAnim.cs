/*
 * Keeps the character animator in step with the market view every frame.
 */
using UnityEngine;

public class PlayChaAnim : MonoBehaviour
{
	public GameObject CharacterView;
	
	private int curName;
	private bool replay;
	private Animator mAnim;
	
	Transform MarketContainer;
	
	// Use this for initialization
	void Start ()
	{
		mAnim = GetComponent<Animator> ();
		MarketContainer = CharacterView.transform.parent;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
		// A hidden view or a scaled container plays the no state; otherwise the state named by
		// AnimChoice plays. Play is called only when the state differs, so running states are not
		// restarted every frame.
		if (!CharacterView.activeSelf || MarketContainer.localScale.x != 1) {
			if (!mAnim.GetCurrentAnimatorStateInfo (0).IsName ("no"))
				mAnim.Play ("no");
		} else {
			if (!mAnim.GetCurrentAnimatorStateInfo (0).IsName (MarketItem.AnimChoice.ToString ()))
				mAnim.Play (MarketItem.AnimChoice.ToString ());
		}
	}
}
