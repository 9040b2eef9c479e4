/*
 * Gives code without a MonoBehaviour of its own a component on which to run coroutines. The static
 * property creates one host game object on first use and returns that same component after that.
 */
using UnityEngine;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// 常驻的协程宿主，给没有MonoBehaviour的逻辑运行协程
    /// </summary>
    public class MainCoroutine : MonoBehaviour
    {
        private static MainCoroutine s_MainCoroutine = null;

        /// <summary>
        /// 第一次用到时创建，不随场景销毁
        /// </summary>
        public static MainCoroutine mainCoroutine
        {
            get
            {
                // Unity's == also treats a destroyed component as null, so a destroyed host is
                // replaced by a new one here.
                if (s_MainCoroutine == null)
                {
                    GameObject go = new GameObject("MainCoroutine");
                    // Marked before the component is added, so the host survives scene loads and
                    // the cached reference stays valid.
                    DontDestroyOnLoad(go);
                    s_MainCoroutine = go.AddComponent<MainCoroutine>();
                }
                return s_MainCoroutine;
            }
        }
    }
}
