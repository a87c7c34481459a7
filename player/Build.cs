// Small helpers the scene and prefab builders share: objects, cameras, colliders and NGUI widgets.
using UnityEngine;

public static class Build
{
	public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// The main camera, orthographic, tagged MainCamera.
	/// </summary>
	public static GameObject Camera(float size = 5)
	{
		GameObject go = Obj("Main Camera");
		go.tag = "MainCamera";
		go.transform.position = new Vector3(0, 0, -10);
		go.AddComponent<Camera>().orthographicSize = size;
		return go;
	}

	public static BoxCollider2D Box(GameObject go, float w = 1, float h = 1, bool trigger = false)
	{
		BoxCollider2D c = go.AddComponent<BoxCollider2D>();
		c.size = new Vector2(w, h);
		c.isTrigger = trigger;
		return c;
	}

	/// <summary>
	/// A tappable object: a box collider and an AudioSource, as the touch buttons have.
	/// </summary>
	public static GameObject Button(string name, GameObject parent, float x, float y, float w = 1, float h = 1)
	{
		GameObject go = Obj(name, parent, x, y);
		Box(go, w, h);
		go.AddComponent<AudioSource>();
		return go;
	}

	public static UILabel Label(string name, GameObject parent, string text = "")
	{
		UILabel l = Obj(name, parent).AddComponent<UILabel>();
		l.text = text;
		return l;
	}

	public static UISprite Sprite(string name, GameObject parent, string sprite = "")
	{
		UISprite s = Obj(name, parent).AddComponent<UISprite>();
		s.spriteName = sprite;
		return s;
	}

	public static UITexture Texture(string name, GameObject parent)
	{
		return Obj(name, parent).AddComponent<UITexture>();
	}

	public static TextAsset Text(string path)
	{
		return Resources.Load(path) as TextAsset;
	}

	public static GameObject Prefab(string path)
	{
		return Resources.Load(path) as GameObject;
	}
}
