// Stand-in for the Unity engine (not Unity itself): only the members the game's scripts call.
namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Seconds since start; the frame loop advances it (tests may set it).</summary>
		public static float time { get; set; }

		/// <summary>Every frame is one fixed step.</summary>
		public static float deltaTime { get { return fixedDeltaTime; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float smoothDeltaTime { get { return fixedDeltaTime; } }

		/// <summary>The time of the latest FixedUpdate step: every frame is one step, so the frame's time.</summary>
		public static float fixedTime { get { return time; } }

		public static float timeSinceLevelLoad { get { return time - Engine.LevelLoadTime; } }
	}
}
