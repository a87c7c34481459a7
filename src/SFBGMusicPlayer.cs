/*
 * Stops its AudioSource at start when SFPlayerDataManager.NeedBGMusic is false, and publishes
 * itself statically so other code can stop or replay the music.
 */
using UnityEngine;

public class SFBGMusicPlayer : MonoBehaviour {
	
	private static SFBGMusicPlayer m_BP;
	void Start () {
	
		if(SFPlayerDataManager.NeedBGMusic() == false){
			
			this.audio.Stop();
		}
		
		m_BP = this.GetComponent<SFBGMusicPlayer>();

	}
	
	public static SFBGMusicPlayer m_Player(){
		
		return m_BP;
	}
	
	public void StopMusic(){
		
		audio.Stop();
	}
	
	public void PlayMusic(){
		audio.Play();
	}
	
}
