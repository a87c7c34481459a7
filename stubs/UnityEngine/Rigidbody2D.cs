// Stand-in for UnityEngine's Rigidbody2D: a body that Physics2D moves with gravity and its velocity.
namespace UnityEngine
{
	// Velocity in units per second; kinematic bodies are not moved by Physics2D.
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
		public bool isKinematic;
		public float mass = 1f;

		// Forces added since the last physics step (applied there, as Unity does).
		internal Vector2 pendingForce;

		public void AddForce(Vector2 force)
		{
			pendingForce += force;
		}
	}
}
