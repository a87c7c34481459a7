// Stand-in for UnityEngine's image assets: Texture, Texture2D and Sprite keep a name and a size; no pixels.
namespace UnityEngine
{
	// An image of width x height pixels.
	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	// A texture made in code: a size and no pixels.
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	// A picture cut from a texture, shown by a SpriteRenderer.
	public class Sprite : Object
	{
		public Texture2D texture;
	}
}
