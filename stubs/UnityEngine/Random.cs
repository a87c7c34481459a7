// Stand-in for UnityEngine's Random: uniform random numbers from one shared generator.
namespace UnityEngine
{
	// Range(int, int) excludes max (for min > max: in (max, min]); Range(float, float) includes both ends.
	public static class Random
	{
		static System.Random rng = new System.Random();

		public static int Range(int min, int max)
		{
			if (min > max)
			{
				return min - rng.Next(0, min - max);
			}
			return max == min ? min : rng.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * (float)rng.NextDouble();
		}

		public static float value { get { return (float)rng.NextDouble(); } }
	}
}
