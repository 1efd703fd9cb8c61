/*
 * Stand-in for Unity's MonoBehaviour: the lifecycle state of a script (Awake, OnEnable/OnDisable, Start)
 * whose private methods the engine finds by reflection, and the coroutine calls.
 */
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Drives a script's lifecycle by reflection through Engine: Awake runs once, OnEnable only
    /// after Awake while enabled and not destroyed, OnDisable only to pair a prior OnEnable, and
    /// toggling enabled routes to either while the object is live and active. Coroutines register
    /// with Engine and take their first step immediately.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool m_awoken;
        internal bool m_started;
        internal bool m_enableCalled;

        public static void print(object message) { Debug.Log(message); }

        #region Lifecycle (called by the engine)
        internal void DoAwake()
        {
            if (m_awoken) return;
            m_awoken = true;
            Engine.CallLifecycle(this, "Awake");
        }

        internal void DoEnable()
        {
            if (!m_enabled || m_enableCalled || !m_awoken || m_destroyed) return;
            m_enableCalled = true;
            Engine.CallLifecycle(this, "OnEnable");
        }

        internal void DoDisable()
        {
            if (!m_enableCalled) return;
            m_enableCalled = false;
            Engine.CallLifecycle(this, "OnDisable");
        }

        internal void DoStart()
        {
            m_started = true;
            IEnumerator routine = Engine.CallLifecycle(this, "Start") as IEnumerator;
            if (routine != null) StartCoroutine(routine);
        }

        internal override void OnEnabledChanged()
        {
            if (!gameObject.m_live || !m_awoken || !gameObject.activeInHierarchy) return;
            if (m_enabled) DoEnable();
            else DoDisable();
        }
        #endregion

        #region Coroutines
        /// <summary>Starts a coroutine; its first step runs now, the rest after Update in later frames.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return StartCoroutine(routine, null);
        }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Engine.FindMessageMethod(GetType(), methodName, value);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine = (IEnumerator)Engine.Invoke(this, m, m.GetParameters().Length == 1 ? new object[] { value } : null);
            return routine == null ? null : StartCoroutine(routine, methodName);
        }

        Coroutine StartCoroutine(IEnumerator routine, string methodName)
        {
            if (gameObject.m_live && !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(this, routine, methodName);
            Engine.AddCoroutine(c);
            c.Advance();
            return c;
        }

        public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, methodName, null); }
        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, null, routine); }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
        public void StopAllCoroutines() { Engine.StopCoroutines(this, null, null); }
        #endregion
    }
}
