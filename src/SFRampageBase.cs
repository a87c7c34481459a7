/*
 * Temporary rampage object. On Awake it moves to the Ignore Raycast layer and looks up the
 * player's SFCharactor. Each frame it ends the rampage and destroys itself once the character
 * reaches Over, and otherwise runs the subclass's SpecialBehaviour.
 */
using UnityEngine;

public class SFRampageBase : MonoBehaviour {

	SFCharactor m_charactor;
	// Use this for initialization
	void Awake () {
		gameObject.layer = LayerMask.NameToLayer("Ignore Raycast");
		m_charactor = SFGameManager.Manager().GetPlayerObj().GetComponent<SFCharactor>();
	}
	
	// Update is called once per frame
	void Update () {
		if(m_charactor.m_state == SFCharactor.State.Over)
		{
			m_charactor.FinishRampage();
			Destroy(gameObject);
		}
		
		SpecialBehaviour();
	}
	
	public virtual void SpecialBehaviour()
	{
		
	}
	
	void OnDestroy()
	{
		// Destruction for any reason also sends FinishRampage to the root object, and no receiver
		// is required.
		transform.root.gameObject.SendMessage("FinishRampage",SendMessageOptions.DontRequireReceiver);
	}
}
