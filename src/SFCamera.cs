/*
 * Scrolls the camera right at the character's speed unless it is captured, fails the game when the
 * player drops below the view or falls too far behind it, and reports one distance unit per world
 * unit travelled.
 */
using UnityEngine;

public class SFCamera : MonoBehaviour {
	
	[HideInInspector]
	private GameObject Player;
	
	private SFCharactor charactor;
	
	private float screenWidth;
	private float screenHeight;
	
	private float speed;
	
	private float prePosX;
	void Start () {
		
		Application.targetFrameRate = 60;
		
		Player = SFGameManager.Manager().GetPlayerObj();
		
		charactor = Player.GetComponent<SFCharactor>();
		
		//可视范围大小计算方法
		float ratio  = (float)Screen.height/(float)Screen.width;
		// Gives half the visible width, because orthographicSize is half the height: at 1920×1080
		// with size 5, 5 / 0.5625 ≈ 8.9, then 9.9 with the margin below.
		screenWidth = Camera.main.orthographicSize/ratio;
		screenHeight= -Camera.main.orthographicSize; 
		
		screenWidth += 1;
	}
	
	void Update () {
		
		if(charactor.m_state != SFCharactor.State.BeCapture){
			transform.Translate(Vector3.right * charactor.GetSpeed() * Time.deltaTime);
		}
		
		
		if(isPlayerOutOfWindow()){
			
			SFGameManager.Manager().PlayerFail();
		}
		
		if(this.transform.position.x - prePosX >= 1f){
			
			SFGameManager.Manager().AddDist();
			
			prePosX = this.transform.position.x;
		}
	}
	
	private bool isPlayerOutOfWindow(){
		if(Player.transform.position.y < screenHeight || Camera.main.transform.position.x - Player.transform.position.x > screenWidth){
			return  true;
		}
		return false;
	}
	
	public void SetSpeed(float s){
		speed = s;
	}
}
