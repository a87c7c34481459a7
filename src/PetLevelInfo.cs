/*
 * Shows a pet slot's level, progress bar and experience text. Start reads the slot number from the
 * last character of the object's name and looks up that slot's experience. It derives the level
 * from the SetWhenLogin.Experience thresholds, draws the bar, then rescales the shared pet picture
 * for that level.
 */
using UnityEngine;

public class PetLevelInfo : MonoBehaviour
{
	
	private GetPanelInfo PetPanelInfo;
	
	private Transform progress;
	
	[HideInInspector]
	public UILabel Level;
	private UILabel Percent;
	
	private int BoxNum;
	private int experience;
	[HideInInspector]
	public int mStage;
	int[] stage;
	
	// Use this for initialization
	void Awake ()
	{
		stage = SetWhenLogin.Experience;
		PetPanelInfo = GetComponent<GetPanelInfo> ();
		Level = transform.FindChild ("Level").GetComponent<UILabel> ();
		progress = transform.FindChild ("ForeProgress");
		Percent = transform.FindChild ("percentage").GetComponent<UILabel> ();

	}
	
	void Start ()
	{
		BoxNum = GetBoxNum (transform.name);
		experience = int.Parse (ClientStaticArray.PetsStage [BoxNum - 1].ToString ());
		CheckStage ();
		ShowProgress (mStage);
		StaticObject.ShowPic.transform.localScale = UpdatePetPic.GetPetScale (mStage);
	}
	
	private int GetBoxNum (string name)
	{
		return int.Parse (name.Substring (name.Length - 1, 1));
	}
	
	/// <summary>
	/// Level 0 fills against a fixed 500 and level 10 is always full. Other levels fill within
	/// their band: with thresholds 500 and 1200, experience 700 gives 200/700, about 0.29.
	/// </summary>
	private void ShowProgress (int level)
	{
		float p = 0;
		if (level == 0) {
			p = experience / 500f;
			Percent.text = experience + "/" + "500";
           
		} else if (level == 10) {
			p = 1;
			Percent.text = 10000 + "/" + 10000;
		} else {
			p = (experience - stage [level - 1]) / (float) (stage [level] - stage [level - 1]);
			Percent.text = experience + "/" + stage [level].ToString ();
		}
		progress.localScale = new Vector3 (p, progress.localScale.y, progress.localScale.z);
	}
	
	private void CheckStage ()
	{
        // Experience of 10000 or more is capped, written back and shown as level 10. Otherwise the
        // level is the index of the first threshold above the experience.
        if (experience >= 10000)
        {
            experience = 10000;
            ClientStaticArray.PetsStage[BoxNum - 1] = 10000;
            mStage = 10;
            Level.text = "LV.10";
        }
        else
        {
            for (int i = 0; i < stage.Length; i++)
            {
                if (experience < stage[i])
                {
                    mStage = i;
                    Level.text = "LV." + i;
                    break;
                }
            }
        }
	}
	
	private void CalAttitute (int stage)
	{
		float add = 0.5f * stage + 1;
		PetPanelInfo.SetIntroduction ("大招时间增加" + add + "s");
		ClientStaticArray.PetFuntion [int.Parse (PetPanelInfo.GetNo ()) - 1] = "大招时间增加" + add + "s";
	}
	
}
