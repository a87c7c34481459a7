/*
 * Shows one character's upgrade panel: name, avatar, level, four stat bars with labels, and the
 * upgrade cost. SetMyInfo must come before ShowPanel, because the panel reads the name, number and
 * level that SetMyInfo stores. The number also picks the avatar texture and serves as the
 * character ID. Stats, bar lengths and prices all follow from the level alone. UpdateLevel raises
 * the level to at most 10 and writes it back to the button's GetPanelInfo.
 */
using UnityEngine;

public class RaisePanelInfo : MonoBehaviour 
{
	public float RampageTimeInit;
	public float SkillRecoverTimeInit;
	private float m_AttackRange;
	private float ATK;
	private float RampageTime;
	private float SkillRecoverTime;
	private float pg1, pg2, pg3, pg4;
	public Transform Foreground1;
	public Transform Foreground2;
	public Transform Foreground3;
	public Transform Foreground4;
	public UILabel label1;
	public UILabel label2;
	public UILabel label3;
	public UILabel label4;
	private UILabel LV;
	private UILabel Name;
	private UITexture Avatar;
	private Transform RaiseBtn;
	private GetPanelInfo gpi;
	private string MyName;
	private string MyNo;
	private string MyLevel;
	private RaisePanelButton rpb;
	// Use this for initialization	
	void Awake()
	{
		LV = transform.FindChild("LV").GetComponent<UILabel>();
		Name = transform.FindChild("Name").GetComponent<UILabel>();
		Avatar = transform.parent.FindChild("Avatar").GetComponent<UITexture>();
		rpb = transform.FindChild("RaiseButton").GetComponent<RaisePanelButton>();
	}
	//show menu
	public void ShowPanel()
	{
		Name.text = MyName;
		// The texture is loaded from Resources at ChaShowPic/<number>/1, so character 3 uses
		// ChaShowPic/3/1.
		Avatar.mainTexture = Resources.Load("ChaShowPic/"+MyNo+"/1", 
		                                    typeof(Texture2D)) as Texture2D;
		Avatar.MakePixelPerfect();
		UpdateProgress();
	}

	public int GetCharacterID()
	{
		return int.Parse(MyNo);
	}

	private void UpdateProgress()
	{
		LV.text = "LV."+MyLevel;
		// Bar lengths and stat values are both recomputed from the level, then the button shows
		// the price for that level.
		CalculateProgress(int.Parse(MyLevel));
		SetHeroDataByLevel(int.Parse(MyLevel));
		Foreground1.localScale = new Vector3(pg1, Foreground1.localScale.y, Foreground1.localScale.z);
		Foreground2.localScale = new Vector3(pg2, Foreground2.localScale.y, Foreground2.localScale.z);
		Foreground3.localScale = new Vector3(pg3, Foreground3.localScale.y, Foreground3.localScale.z);
		Foreground4.localScale = new Vector3(pg4, Foreground4.localScale.y, Foreground4.localScale.z);
		label1.text = "Attack Range:" + m_AttackRange;
		label2.text = "Attack Power:" + ATK;
		label3.text = "Unique skill:" + RampageTime;
		label4.text = "Skill Cold Time:" + SkillRecoverTime;
		rpb.ShowPrice();
	}
	//Upgrade panel and get relative information
	public void SetMyInfo(Transform raisebtn, string name, string no, string level)
	{
		RaiseBtn = raisebtn;
		gpi = RaiseBtn.GetComponentInParent<GetPanelInfo>();
		MyName = name;
		MyNo = no;
		MyLevel = level;
	}
	//Level+1
	public void UpdateLevel()
	{
		// Level 10 is the cap; a call at 10 changes nothing.
		if (int.Parse(MyLevel) == 10) {
						return;
				}

		int newLevel = int.Parse(MyLevel) + 1;
		MyLevel = newLevel.ToString();
		// Writing back keeps the character button's GetPanelInfo in step, so its next click reads
		// the new level.
		gpi.SetLevel(newLevel);
		UpdateProgress();
	}
	//Hero's parameters are measure starting with lv time one point
	//Attack range、damage、unique skill、cold time
	public void SetHeroDataByLevel(int level)
	{
		// At level 5: range 2.2, attack 15, unique skill 1.5 times its initial time, and cooldown
		// 0.75 times its initial time.
		m_AttackRange = 1.2f + 0.2f * level;
		ATK = 10 + 1 * level;
		RampageTime = RampageTimeInit + RampageTimeInit * level * 0.1f;
		SkillRecoverTime = SkillRecoverTimeInit - SkillRecoverTimeInit * level * 0.05f;
	}

	//calculate the length of each parameter
	void CalculateProgress(int Level)
	{
		// Each fraction is the stat over its level-10 value, so every bar reaches scale 1 at level
		// 10; at level 0 the range bar is 1.2/3.2 = 0.375 and the cooldown bar is 0.5. Both
		// initial times must be nonzero for the divisions to give finite values.
		pg1 = (1.2f + 0.2f * Level)/3.2f;
		pg2 = (10 + 1 * Level)/20f;
		pg3 = (RampageTimeInit + RampageTimeInit * Level * 0.1f)/(RampageTimeInit*2);
		pg4 = 0.5f * SkillRecoverTimeInit/(SkillRecoverTimeInit - SkillRecoverTimeInit * Level * 0.05f);
	}

	public string GetPrice()
	{
		int level = int.Parse(MyLevel);
		string price = string.Empty;
		// Levels up to 6 cost 200*(level+1)^2 coins, e.g. level 3 gives "C3200"; levels 7 to 9
		// cost 20*2^(level-7) diamonds, so 20, 40 and 80; level 10 gives "P0".
		if(level <= 6)//lv1-7
		{
			int amount = 200 * (level + 1) * (level + 1);
			price = "C" + amount;
		}
		else if(level <= 9)//lv8-10
		{
			float amount = 20f * Mathf.Pow(2, level-7);
			price = "D" + amount;
		}
		else if (level == 10)
		{
			price = "P" + 0;
		}
		return price;
	}
}
