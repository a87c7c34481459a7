/*
 * Holds an Animator and a voice component. Attack plays the "Attack" state on the base layer
 * unless it is already current.
 */
using UnityEngine;

public class SFVSBase : MonoBehaviour
{
	private Animator anim;
	private SFVoiceBase m_Voice;
	private SFFaceController m_Face;
	void Start ()
	{
		anim = GetComponent<Animator>();
		m_Voice = GetComponent<SFVoiceBase>();
	}
	private void Attack()
	{
		// The guard keeps repeated calls from restarting the attack clip.
		if(!anim.GetCurrentAnimatorStateInfo(0).IsName("Attack"))
		{
			anim.Play("Attack");
		}
	}
	
	private void Action()
	{	
	}
	
	private void Win(){
		
	}
	
	private void Fail(){
		
	}
}
