// Stand-in for UnityEngine's Time: fixed frames of 1/60 s real time; game time scaled by timeScale.
namespace UnityEngine
{
	// Game time advances by deltaTime (1/60 * timeScale) at the start of each frame; inside FixedUpdate it reads the fixed clock.
	public static class Time
	{
		internal static double timeD;
		internal static double fixedTimeD;
		internal static double realTimeD;
		internal static bool inFixedStep;
		static float m_TimeScale = 1f;
		static float m_FixedDeltaTime = 1f / 60f;
		const float Frame = 1f / 60f;

		public static float time { get { return (float)(inFixedStep ? fixedTimeD : timeD); } }
		public static float fixedTime { get { return (float)fixedTimeD; } }
		public static float deltaTime { get { return inFixedStep ? m_FixedDeltaTime : Frame * m_TimeScale; } }
		public static float unscaledDeltaTime { get { return Frame; } }
		public static float realtimeSinceStartup { get { return (float)realTimeD; } }
		public static int frameCount { get; private set; }

		public static float timeScale
		{
			get { return m_TimeScale; }
			set { m_TimeScale = value < 0f ? 0f : value; }
		}

		public static float fixedDeltaTime
		{
			get { return m_FixedDeltaTime; }
			set { m_FixedDeltaTime = value > 0.0001f ? value : 0.0001f; }
		}

		internal static void BeginFrame()
		{
			frameCount++;
			timeD += Frame * m_TimeScale;
			realTimeD += Frame;
		}

		internal static void Reset()
		{
			timeD = 0;
			fixedTimeD = 0;
			realTimeD = 0;
			inFixedStep = false;
			m_TimeScale = 1f;
			m_FixedDeltaTime = 1f / 60f;
			frameCount = 0;
		}
	}
}
