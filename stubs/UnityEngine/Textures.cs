// Stand-in for UnityEngine's image assets: Texture, Texture2D and Sprite keep a name and a size; no pixels.
namespace UnityEngine
{
	// An image of width x height pixels.
	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	// A texture made in code or loaded; LoadImage reads the size from PNG or JPEG bytes.
	public class Texture2D : Texture
	{
		// For a blank placeholder (1x1).
		public Texture2D() : this(1, 1)
		{
		}

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public bool LoadImage(byte[] data)
		{
			int w;
			int h;
			if (!ImageSize(data, out w, out h))
			{
				return false;
			}
			width = w;
			height = h;
			return true;
		}

		public void Apply()
		{
		}

		static bool ImageSize(byte[] d, out int w, out int h)
		{
			w = 0;
			h = 0;
			if (d == null)
			{
				return false;
			}
			// PNG: signature, then the IHDR chunk with big-endian width and height.
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == (byte)'P' && d[2] == (byte)'N' && d[3] == (byte)'G')
			{
				w = d[16] << 24 | d[17] << 16 | d[18] << 8 | d[19];
				h = d[20] << 24 | d[21] << 16 | d[22] << 8 | d[23];
				return true;
			}
			// JPEG: walk the segments to a start-of-frame marker.
			if (d.Length >= 4 && d[0] == 0xFF && d[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < d.Length && d[i] == 0xFF)
				{
					byte m = d[i + 1];
					int len = d[i + 2] << 8 | d[i + 3];
					if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
					{
						h = d[i + 5] << 8 | d[i + 6];
						w = d[i + 7] << 8 | d[i + 8];
						return true;
					}
					i += 2 + len;
				}
			}
			return false;
		}
	}

	// A picture cut from a texture, shown by a SpriteRenderer.
	public class Sprite : Object
	{
		public Texture2D texture;
	}
}
