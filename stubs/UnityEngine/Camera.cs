// Stand-in for UnityEngine's Camera: orthographic cameras, Camera.main and the screen/world maths.
namespace UnityEngine
{
	// world = position + (screen - viewport centre) / (viewport height / 2) * orthographicSize; rotation ignored.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public bool orthographic = true;
		public float depth;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public Color backgroundColor = new Color(0f, 0f, 0f, 1f);
		public int cullingMask = -1;

		// The first enabled camera on an active object tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.cameras)
				{
					if (!c.destroyed && c.m_Enabled && c.gameObject.CompareTag("MainCamera") && c.gameObject.activeInHierarchy)
					{
						return c;
					}
				}
				return null;
			}
		}

		public static Camera[] allCameras
		{
			get
			{
				System.Collections.Generic.List<Camera> r = new System.Collections.Generic.List<Camera>();
				foreach (Camera c in Engine.cameras)
				{
					if (!c.destroyed && c.m_Enabled && c.gameObject.activeInHierarchy)
					{
						r.Add(c);
					}
				}
				return r.ToArray();
			}
		}

		/// <summary>
		/// The orthographic flag is never read: every conversion below uses this orthographic
		/// scale, whereas Unity projects with perspective when orthographic is false.
		/// </summary>
		float PixelsPerUnit { get { return rect.height * Screen.height / 2f / orthographicSize; } }
		float CenterX { get { return (rect.x + rect.width / 2f) * Screen.width; } }
		float CenterY { get { return (rect.y + rect.height / 2f) * Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			float k = PixelsPerUnit;
			return new Vector3(CenterX + (position.x - p.x) * k, CenterY + (position.y - p.y) * k, position.z - p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 p = transform.position;
			float k = PixelsPerUnit;
			return new Vector3(p.x + (position.x - CenterX) / k, p.y + (position.y - CenterY) / k, p.z + position.z);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 s = WorldToScreenPoint(position);
			return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			return ScreenToWorldPoint(new Vector3(position.x * Screen.width, position.y * Screen.height, position.z));
		}
	}
}
