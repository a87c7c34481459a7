/*
 * Makes a training target that reacts to hits and ends the training when its health reaches zero.
 */
using UnityEngine;

public class SFBossGuidor : SFBoss {

	// Use this for initialization
	void Start () 
	{
		m_Face = transform.FindChild ("Face").GetComponent<SFFaceController>();
		m_Voice = GetComponent<SFVoiceBase>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	private bool finish = false;

	//受到攻击
	public override void UnderAttack (int harm)
	{
		health-=harm;
		UnderAttackBehaviour();
		SFPopNumManager.GetManager().PopNum(harm,transform.position);
		if (m_state == State.PlayerShowTime)
		{
			m_Voice.YaoShiLa();
		}
		m_Face.Terrified ();
		// finish keeps the launch, training end and cheer to the first time health reaches zero.
		if(health<=0&&!finish)
		{
			rigidbody2D.velocity = new Vector2(30,30);
			SFTrainingBase.GetManager().FinishedTrain();
			SoundPlayer.GetSoundPlayer ().PlayCheerVoice ();
			finish = true;
		}
	}
}
