// Stand-in for the engine's coroutine yield types (not Unity itself).
namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	/// <summary>Resumes the coroutine once Time.time has moved on by that many seconds.</summary>
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	/// <summary>Resumes the coroutine after the next physics step.</summary>
	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	/// <summary>What StartCoroutine returns.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal Coroutine() { }
	}
}
