/*
 * Stand-in for Unity's coroutine types: Coroutine, YieldInstruction, WaitForSeconds (game time),
 * CustomYieldInstruction (waits while keepWaiting) and AsyncOperation (a scene load in progress).
 */
using System;
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// Progress jumps from 0 straight to 1 in this stub; Unity reports intermediate values
        /// while a load runs.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        /// <summary>
        /// Stored but never read in this stub, so a load completes even when false; Unity holds the
        /// load at 0.9 progress until this is true.
        /// </summary>
        public bool allowSceneActivation { get; set; } = true;
    }

    /// <summary>A running coroutine; the engine resumes it after Update when what it waits on is over.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_owner;
        internal readonly IEnumerator m_routine;
        internal readonly string m_methodName;
        internal bool m_done;
        object m_wait;
        int m_resumeFrame;
        float m_resumeTime;
        Coroutine m_waiter;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            m_owner = owner;
            m_routine = routine;
            m_methodName = methodName;
        }

        internal bool Ready
        {
            get
            {
                if (m_wait is Coroutine) return ((Coroutine)m_wait).m_done;
                if (m_wait is CustomYieldInstruction) return !((CustomYieldInstruction)m_wait).keepWaiting;
                if (m_wait is AsyncOperation) return ((AsyncOperation)m_wait).isDone;
                return Time.frameCount >= m_resumeFrame && Time.time >= m_resumeTime;
            }
        }

        /// <summary>Runs the routine up to its next wait.</summary>
        internal void Advance()
        {
            while (!m_done)
            {
                bool more;
                try { more = m_routine.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; }
                if (m_done) return;
                if (!more) { Finish(); return; }
                object y = m_routine.Current;
                m_wait = null;
                m_resumeFrame = Time.frameCount + 1;
                m_resumeTime = 0f;
                if (y is IEnumerator && !(y is CustomYieldInstruction)) y = m_owner.StartCoroutine((IEnumerator)y);
                if (y is Coroutine)
                {
                    Coroutine c = (Coroutine)y;
                    if (c.m_done) continue;
                    c.m_waiter = this;
                    m_wait = c;
                }
                else if (y is WaitForSeconds) m_resumeTime = Time.time + ((WaitForSeconds)y).m_Seconds;
                else if (y is CustomYieldInstruction || y is AsyncOperation) m_wait = y;
                return;
            }
        }

        internal void Stop()
        {
            m_done = true;
            Engine.RemoveCoroutine(this);
        }

        void Finish()
        {
            Stop();
            if (m_waiter != null && !m_waiter.m_done && m_waiter.m_wait == this) m_waiter.Advance();
        }
    }
}
