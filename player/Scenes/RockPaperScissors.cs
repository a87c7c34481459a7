// The rock-paper-scissors scene (no script loads it): the player's three choices under MySide,
// wired to MyChoose as NGUI's button events are, and the opponent's three under OtherSide.
using UnityEngine;

public static partial class Scenes
{
	static void RockPaperScissors()
	{
		Build.Camera();
		GameObject mine = Build.Obj("MySide", null, 0, -2);
		GameObject other = Build.Obj("OtherSide", null, 0, 2);
		foreach (GameObject side in new[] { mine, other })
		{
			string[] items = { "Cloth", "Scissors", "Harmer" };
			for (int i = 0; i < 3; i++)
			{
				GameObject item = Build.Obj(items[i], side, i * 3 - 3, 0);
				if (side == mine)
				{
					ButtonEvent e = item.AddComponent<ButtonEvent>();
					e.target = mine;
					e.method = "Im" + items[i];
				}
			}
		}
		MyChoose my = mine.AddComponent<MyChoose>();
		my.mSidelabel = Build.Label("MyResult", mine);
		my.aSidelabel = Build.Label("OtherResult", other);
		my.ChooseSquare = Build.Obj("MySquare", mine).transform;
		my.OtherSide = other;
		other.AddComponent<OtherChoose>().ChosSquare = Build.Obj("OtherSquare", other).transform;
	}
}
