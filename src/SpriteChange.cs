/*
 * Each frame, CheckState picks a state for a shop item from the lockin and unbuy flags and the
 * checkbox position. Update then applies that state by showing or hiding the lock child and
 * copying flags onto the item's MarketItemClick.
 */
using UnityEngine;

public class SpriteChange : MonoBehaviour {

	[HideInInspector]
	public Transform checkbox;
	[HideInInspector]
    public  bool ismine;
	[HideInInspector]
	public bool unbuy;
	
	public  uint CurrentState;
		
	protected GameObject Lock;
	protected UISprite m_sprite;
	protected MarketItemClick click;
	
	public bool lockin;
	
	private float checkDis;

	void Start(){
		Lock = transform.Find("lock").gameObject;
		m_sprite = GetComponent<UISprite>();
		click = GetComponent<MarketItemClick>();
		checkDis = click.xoffset;
	}
	
	public void InvokeAfterTime(){
		Invoke("Init",0.42f);
	}
	
	public  void Init(){
		checkbox.gameObject.SetActive(true);
		// The checkbox sits xoffset to the right of the item, and checkDis is that same xoffset.
		// After Init, the checkbox therefore falls inside CheckState's selection window whenever
		// xoffset is positive.
		checkbox.position = new Vector3(transform.position.x + click.xoffset,transform.position.y + click.yoffset,transform.position.z);
	}
	
	void Update(){
		CheckState();
		switch(CurrentState){
		case BoxButtonState.Normal:
			Lock.SetActive(false);
			click.lockin = false;
			click.unbuy = false;
			ismine = false;
			break;
		case BoxButtonState.BeChose:
			Lock.SetActive(false);
			click.lockin = false;
			click.unbuy = false;
			// ismine feeds back into CheckState: while it is true, the lockin flag is ignored
			// until a later state sets ismine false.
			ismine = true;
			break;
		case BoxButtonState.Lockin:
			Lock.SetActive(true);
			click.lockin = true;
			ismine = false;
			break;
		// Lockin and Unbuy each set only their own flag on click and leave the other flag as it
		// was.
		case BoxButtonState.Unbuy:
			ismine = false;
			Lock.SetActive(false);
			click.unbuy = true;
			
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// Locked wins over unbought, which wins over selection; BeChose needs the checkbox active, to
	/// the right and within xoffset plus 0.1.
	/// </summary>
	protected void CheckState(){
		if(lockin && !ismine){
			CurrentState = BoxButtonState.Lockin;
		}
		else if(unbuy){
			CurrentState = BoxButtonState.Unbuy;
		}
		else{
				if(checkbox.position.x - transform.position.x < checkDis + 0.1f && checkbox.position.x - transform.position.x > 0 && checkbox.gameObject.activeSelf ){
						CurrentState = BoxButtonState.BeChose; 
						return;
					}
					else{
					
						CurrentState = BoxButtonState.Normal;
					}
		}
	}
}
