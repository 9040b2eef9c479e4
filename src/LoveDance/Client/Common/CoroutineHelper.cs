/*
 * Runs a coroutine made by a stored factory on a given MonoBehaviour, keeping at most one run per
 * helper alive. Both helpers delegate to a CoroutineRunner, which stops the previous run before
 * starting the next. The runner also wraps the routine so the running mark clears itself when the
 * routine ends. The generic helper passes one argument to its factory on each start. The static
 * helpers fall back to an untracked coroutine on the MonoBehaviour when no helper is given.
 */
using System.Collections;
using UnityEngine;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// 在指定的MonoBehaviour上运行一个协程函数，同一时间只保留一个运行中的协程
    /// </summary>
    public class CoroutineHelper
    {
        private MonoBehaviour m_Mono = null;
        private CallbackReturn<IEnumerator> m_Func = null;
        /// <summary>
        /// The runner is owned by this helper and alone knows whether the last started routine is
        /// still running.
        /// </summary>
        private CoroutineRunner m_Runner = new CoroutineRunner();

        public CoroutineHelper(MonoBehaviour mono, CallbackReturn<IEnumerator> func)
        {
            m_Mono = mono;
            m_Func = func;
        }

        /// <summary>
        /// 已在运行时，bRestart为true则停掉它重新开始，为false则不再开始
        /// </summary>
        public void StartCoroutine(bool bRestart)
        {
            if (m_Runner.IsRunning && !bRestart)
            {
                return;
            }
            // The factory is called anew on each start, so each run gets a fresh enumerator rather
            // than a spent one.
            m_Runner.Start(m_Mono, m_Func());
        }

        public void StopCoroutine()
        {
            m_Runner.Stop();
        }

        /// <summary>
        /// 有helper时用它运行，否则直接在mono上运行
        /// </summary>
        public static void StartCoroutine(CoroutineHelper helper, MonoBehaviour mono, CallbackReturn<IEnumerator> func)
        {
            if (helper != null)
            {
                // With a helper, mono and func are ignored; the helper's own pair is used and
                // always restarted.
                helper.StartCoroutine(true);
            }
            else if (mono != null && func != null)
            {
                // This run is not tracked, so StopCoroutine(helper) cannot stop it.
                mono.StartCoroutine(func());
            }
        }

        public static void StopCoroutine(CoroutineHelper helper)
        {
            if (helper != null)
            {
                helper.StopCoroutine();
            }
        }
    }

    /// <summary>
    /// 带一个参数的协程函数
    /// </summary>
    public class CoroutineHelper<T>
    {
        private MonoBehaviour m_Mono = null;
        private CallbackReturn<IEnumerator, T> m_Func = null;
        private CoroutineRunner m_Runner = new CoroutineRunner();

        public CoroutineHelper(MonoBehaviour mono, CallbackReturn<IEnumerator, T> func)
        {
            m_Mono = mono;
            m_Func = func;
        }

        public bool IsRunning
        {
            get { return m_Runner.IsRunning; }
        }

        public void StartCoroutine(T arg)
        {
            StartCoroutine(arg, true);
        }

        /// <summary>
        /// 已在运行时，bRestart为true则停掉它重新开始，为false则不再开始
        /// </summary>
        public void StartCoroutine(T arg, bool bRestart)
        {
            if (m_Runner.IsRunning && !bRestart)
            {
                return;
            }
            // arg is bound at each start, so a restart with a different arg stops the old run
            // inside the runner's Start.
            m_Runner.Start(m_Mono, m_Func(arg));
        }

        public void StopCoroutine()
        {
            m_Runner.Stop();
        }

        public static void StartCoroutine(CoroutineHelper<T> helper, MonoBehaviour mono, CallbackReturn<IEnumerator, T> func, T arg)
        {
            if (helper != null)
            {
                helper.StartCoroutine(arg, true);
            }
            else if (mono != null && func != null)
            {
                mono.StartCoroutine(func(arg));
            }
        }

        public static void StopCoroutine(CoroutineHelper<T> helper)
        {
            if (helper != null)
            {
                helper.StopCoroutine();
            }
        }
    }

    /// <summary>
    /// 记录运行中的协程，结束或停止后清除
    /// </summary>
    internal class CoroutineRunner
    {
        private MonoBehaviour m_Mono = null;
        private IEnumerator m_Running = null;

        public bool IsRunning
        {
            get { return m_Running != null; }
        }

        public void Start(MonoBehaviour mono, IEnumerator routine)
        {
            // Stopping first keeps at most one run. When mono or routine is null, the old run is
            // still stopped and nothing new starts.
            Stop();
            if (mono == null || routine == null)
            {
                return;
            }
            m_Mono = mono;
            // m_Running is set before StartCoroutine because Unity steps the routine at once, and
            // Run captures m_Running on that first step.
            m_Running = Run(routine);
            m_Mono.StartCoroutine(m_Running);
        }

        public void Stop()
        {
            if (m_Running != null)
            {
                if (m_Mono != null)
                {
                    // This stops the wrapper produced by Run, identified by the enumerator
                    // instance that was started.
                    m_Mono.StopCoroutine(m_Running);
                }
                // The mark is cleared even when the MonoBehaviour is gone, so IsRunning turns
                // false.
                m_Running = null;
            }
        }

        private IEnumerator Run(IEnumerator routine)
        {
            // On the first step m_Running already holds this wrapper, so self identifies this run.
            IEnumerator self = m_Running;
            while (routine.MoveNext())
            {
                yield return routine.Current;
            }
            // The mark is cleared only if no newer run has replaced it, so a finished old run
            // cannot make a new one look stopped.
            if (m_Running == self)
            {
                m_Running = null;
            }
        }
    }
}
