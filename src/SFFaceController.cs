/*
 * Shows a short-lived facial expression on this object's SpriteRenderer. Each expression method
 * swaps the sprite and records the time, and Update clears the sprite to none once more than a
 * second has passed. The angry face is the exception: it stays until another face replaces it.
 */
using UnityEngine;

public class SFFaceController : MonoBehaviour {
	SpriteRenderer render;
	public Sprite angry;
	public Sprite paint;
	public Sprite cry;
	public Sprite complacent;
	public Sprite terrified;
	
	float faceSetTime; 
	// Use this for initialization
	void Start () {
		render = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		// The angry face is exempt from the one-second timeout.
		if(render.sprite != angry)
		{
			if(Time.time - faceSetTime> 1)
			{
				Normal();
			}
		}
	}
	
	private Sprite LoadFace(string FaceName)
	{
		// Builds a path of the form Face/<HeroName>/<FaceName> and loads it as a Sprite.
		return Resources.Load("Face/"+SFMessage.HeroName+"/" +FaceName) as Sprite;
	}
	
	public void Complacent()
	{
		// Only this setter fetches the renderer itself, so it can run before Start. The other
		// setters rely on Start having run first.
		if(!render)
		{
			render = GetComponent<SpriteRenderer>();
		}
		render.sprite = complacent;
		faceSetTime = Time.time;
	}
	public void Terrified()
	{
		render.sprite = terrified;
		faceSetTime = Time.time;
	}
	public void Paint()
	{
		render.sprite = paint;
		faceSetTime = Time.time;
	}
	public void Angry()
	{
		render.sprite = angry;
		faceSetTime = Time.time;
	}
	public void Normal()
	{
		render.sprite = null;
	}
	public void Cry()
	{
		render.sprite = cry;
		faceSetTime = Time.time;
	}
	public Sprite GetFace()
	{
		return render.sprite;
	}
}
