// Stand-in for UnityEngine's renderers and particles: they keep their drawing settings; nothing is drawn.
namespace UnityEngine
{
	// Draws its object; here only the sorting settings and the enabled flag are kept.
	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";
	}

	// Draws a sprite tinted by color.
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	// Draws a trail behind a moving object.
	public class TrailRenderer : Renderer
	{
	}

	// The legacy particle renderer.
	public class ParticleRenderer : Renderer
	{
	}

	// The renderer that comes with every ParticleSystem.
	public class ParticleSystemRenderer : Renderer
	{
	}

	// A particle effect; its renderer is the ParticleSystemRenderer on the same object (added if missing, as Unity always has one).
	public class ParticleSystem : Component
	{
		public new Renderer renderer
		{
			get
			{
				Renderer r = GetComponent<Renderer>();
				return r != null ? r : gameObject.AddComponent<ParticleSystemRenderer>();
			}
		}
	}
}
