using UnityEngine;

public class SFFaceController : MonoBehaviour {
	SpriteRenderer render;
	public Sprite angry;
	public Sprite paint;
	public Sprite cry;
	public Sprite complacent;
	public Sprite terrified;
	
	float time; 
	// Use this for initialization
	void Start () {
		// Complacent alone re-fetches the renderer, so it can be called before Start; the other
		// setters need Start to have run.
		render = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		// Every face except angry reverts to none after one second; angry stays until another face
		// is set.
		if(render.sprite != angry)
		{
			if(Time.time - time> 1)
			{
				Normal();
			}
		}
	}
	
	private Sprite LoadFace(string FaceName)
	{
		return Resources.Load("Face/"+SFMessage.HeroName+"/" +FaceName) as Sprite;
	}
	
	public void Complacent()
	{
		if(!render)
		{
			render = GetComponent<SpriteRenderer>();
		}
		render.sprite = complacent;
		time = Time.time;
	}
	public void Terrified()
	{
		render.sprite = terrified;
		time = Time.time;
	}
	public void Paint()
	{
		render.sprite = paint;
		time = Time.time;
	}
	public void Angry()
	{
		render.sprite = angry;
		time = Time.time;
	}
	public void Normal()
	{
		render.sprite = null;
	}
	public void Cry()
	{
		render.sprite = cry;
		time = Time.time;
	}
	public Sprite GetFace()
	{
		return render.sprite;
	}
}
