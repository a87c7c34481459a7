// Stand-in for the NGUI plug-in's widgets (UIRect, UIWidget, UILabel, UIBasicSprite, UISprite, UITexture):
// the members the game calls. Nothing is drawn; the values are kept for the scripts and the player's "show".
using System;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
	public Color color = new Color(1f, 1f, 1f, 1f);
	public int width = 100;
	public int height = 100;

	// The alpha is the colour's alpha, as TweenAlpha and the scripts see it.
	public override float alpha
	{
		get { return color.a; }
		set { Color c = color; c.a = value; color = c; }
	}

	// Whole-pixel position and unit scale (keeping the sign); subclasses first size the widget to its art.
	public virtual void MakePixelPerfect()
	{
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3(MathF.Round(p.x), MathF.Round(p.y), p.z);
		Vector3 s = transform.localScale;
		transform.localScale = new Vector3(s.x < 0f ? -1f : 1f, s.y < 0f ? -1f : 1f, 1f);
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public abstract class UIBasicSprite : UIWidget
{
}

public class UISprite : UIBasicSprite
{
	public string spriteName;
}

public class UITexture : UIBasicSprite
{
	public Texture mainTexture;

	// Sizes the widget to the texture's pixels.
	public override void MakePixelPerfect()
	{
		if (mainTexture != null)
		{
			width = mainTexture.width;
			height = mainTexture.height;
		}
		base.MakePixelPerfect();
	}
}
