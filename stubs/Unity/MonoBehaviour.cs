// Stand-in for UnityEngine.MonoBehaviour and its coroutine types (stepped by Player.Step).
using System.Collections;

namespace UnityEngine
{
    /// <summary>
    /// Has only Invoke and StartCoroutine, so scripts calling Unity's InvokeRepeating, CancelInvoke
    /// or StopCoroutine won't compile against this stub.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool m_Started;

        // Calls the named method (any access level) after delay seconds of game time.
        public void Invoke(string methodName, float time)
        {
            Scene.AddInvoke(this, methodName, time);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Scene.StartCoroutine(this, routine);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal bool m_Done;
        internal int m_LastFrame;
        internal float m_ResumeAt = float.NegativeInfinity;
        internal Coroutine m_WaitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            m_Owner = owner;
            m_Routine = routine;
        }
    }
}
