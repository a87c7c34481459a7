/*
 * Plays voice clips on this object's AudioSource. Most methods cut off any clip that is playing,
 * while Yeah, YaoShiLa and AHa start only when the source is idle.
 */
using UnityEngine;

public class SFVoiceBase : MonoBehaviour {
	
	public AudioClip m_WoLeGeCha;
	
	public AudioClip m_NiMa;
	
	//yeah
	public AudioClip m_Yeah;
	
	//终极必杀
	public AudioClip m_Specail;
	
	public AudioClip m_YaMeiDie;
	
	public AudioClip m_YaoShiLa;
	
	public AudioClip m_Attack;
	
	//啊哈
	public AudioClip m_AHa;
	
	public AudioClip m_TaMaDe;
	
	public AudioClip m_Ko;
	
	private int scareTimes;
	
	public void WoLegeCha(){
		// Every fourth call in a row plays m_TaMaDe instead and resets the count.
		scareTimes++;
		
		audio.clip = m_WoLeGeCha;
		
		if(scareTimes > 3){
			
			audio.clip = m_TaMaDe;
			
			scareTimes = 0;
		}
		
		audio.Play();
	}
	
	public void NiMa(){
		
		audio.clip = m_NiMa;
		audio.Play();
		
	}
	
	public void BeDa(){
		// The integer Random.Range excludes 9 and returns 0 to 8, so six of the nine values pick
		// m_NiMa and three pick m_WoLeGeCha.
		if(Random.Range(0,9) >= 3){
			audio.clip = m_NiMa;
		}else{
			audio.clip = m_WoLeGeCha;
		}
		audio.Play();
	}
	
	public void Yeah(){
		if(!audio.isPlaying){
			audio.clip = m_Yeah;
			audio.Play();
		}
		
	}
	
	public void Special(){
		
		audio.clip = m_Specail;
		audio.Play();
		
	}
	
	public void YaMeiDie(){
		audio.clip = m_YaMeiDie;
		audio.Play();
	}
	
	public void YaoShiLa(){
		if(!audio.isPlaying){
			audio.clip = m_YaoShiLa;
			audio.Play();
		}	
	}
	
	public void Attack(){
		audio.clip = m_Attack;
		audio.Play();
	}
	
	public void AHa(){
		if(!audio.isPlaying){
			audio.clip = m_AHa;
			audio.Play();
		}
	}
	
	public void Ko(){
		audio.clip = m_Ko;
		audio.Play();
	}
}
