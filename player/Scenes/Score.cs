// The Score scene: the run's numbers (SFScoreManager with an SFLabel each), the new-record mark,
// the prize popper and the button to the lucky draw.
using UnityEngine;

public static partial class Scenes
{
	static void Score()
	{
		Build.Camera();
		SFScoreManager sm = Build.Obj("ScoreManager").AddComponent<SFScoreManager>();
		SFLabel[] labels = new SFLabel[5];
		string[] names = { "Score", "Coin", "Hightest", "Dist", "Diamond" };
		for (int i = 0; i < names.Length; i++)
		{
			labels[i] = Build.Label(names[i], sm.gameObject, "0").gameObject.AddComponent<SFLabel>();
		}
		sm.m_Score = labels[0];
		sm.m_Coin = labels[1];
		sm.m_Hightest = labels[2];
		sm.m_Dist = labels[3];
		sm.m_Diamond = labels[4];
		sm.NewRecord = Build.Obj("NewRecord", sm.gameObject);
		sm.NewRecord.SetActive(false);
		SFSprizePoper poper = Build.Obj("SprizePoper", null, 0, 1).AddComponent<SFSprizePoper>();
		poper.m_Light = Build.Prefab("Score/SprizeLight");
		poper.m_Button = Build.Prefab("Score/SprizeButton");
		Build.Button("SkipLevel", null, 3, -4, 2, 1).AddComponent<SkipLevelClick>();
	}
}
