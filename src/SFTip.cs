/*
 * Puts one randomly chosen loading tip into the GUIText on the same GameObject when it starts.
 */
using UnityEngine;

public class SFTip : MonoBehaviour
{

	private GUIText text;
	/// <summary>
	/// CH and EN set this field to one of the tip arrays.
	/// </summary>
	private static string[] Tips;
	static string[] TipsCH = {
		"关键时刻别忘了点左上角的小按钮哟!",
		"宠物经常遛才会升级哟!",
		"每次躲避Boss的背后偷袭并踩中Boss都会进入海扁时刻.",
		"角色弱爆了？赶紧升级吧！",
		"听说满级的关羽可以秒杀Boss.....反正我是信了",
		"吕布是真心的牛逼！",
		"小y在回复护盾的时候有攻击加成哦，而且等级越高加的越多！"
	};

	static string[] TipEN = 
	{
		"Dounble jump hand hold the jump button,the female hero can slide a while.",
		"Pet will grow up after run with player!",
		"General L is really powerful.",
		"Kiddy Y will add extra ATK after a Bubble shield recover.",
		"Upgrade your hero can make you easy to challenge Boss",
		"Jump and step on the Boss when he try to hit your back"
	};

	public static void CH()
	{
		Tips = TipsCH;
	}

	public static void EN()
	{
		Tips = TipEN;
	}

	void Start()
	{
		text = GetComponent<GUIText>();
		// Random.Range on ints excludes the maximum, so the index runs from 0 to Length-1.
		if (Tips == null)
		{
			EN();
		}
		text.text = Tips[Random.Range(0,Tips.Length)];
	}


}
