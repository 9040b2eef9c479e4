/*
 * Wraps one counted cache over Resources/Effect: every LoadEffectAsync or LoadEffectSync call adds
 * one count that a ReleaseEffect call must take back. GetEffectSource only reads and returns null
 * for a name not loaded now.
 */
using System.Collections;
using LoveDance.Client.Common;
using UnityEngine;

namespace LoveDance.Client.Loader
{
    /// <summary>
    /// 特效的加载器，特效在Resources/Effect下。取到的是特效的源，使用时再实例化。
    /// </summary>
    public static class EffectLoader
    {
        private static LoaderCache<GameObject> s_Effects = new LoaderCache<GameObject>("Effect");

        public static void LoadEffectAsync(string effectName, Callback<string> callback)
        {
            s_Effects.LoadAsync(effectName, callback);
        }

        /// <summary>
        /// 加载完成后才结束的加载过程
        /// </summary>
        public static IEnumerator LoadEffectSync(string effectName)
        {
            s_Effects.Load(effectName);
            yield break;
        }

        public static GameObject GetEffectSource(string effectName)
        {
            return s_Effects.Get(effectName);
        }

        public static void ReleaseEffect(string effectName)
        {
            s_Effects.Release(effectName, null);
        }

        /// <summary>
        /// Passing the callback given to LoadEffectAsync also drops its notice if it has not been
        /// sent yet.
        /// </summary>
        public static void ReleaseEffect(string effectName, Callback<string> callback)
        {
            s_Effects.Release(effectName, callback);
        }
    }
}
