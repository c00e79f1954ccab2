// Stand-in for the Unity engine (not Unity itself): only the members the game's scripts call.
namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Seconds since start; the frame loop advances it (tests may set it).</summary>
		public static float time { get; set; }
	}
}
