/*
 * Keeps a counted cache of textures under Resources/Extra. The sync and async loads both load at
 * once and add one count, so each must be matched by one ReleaseExtraTexture, and a texture leaves
 * the cache only when its count reaches zero.
 */
using System.Collections;
using LoveDance.Client.Common;
using UnityEngine;

namespace LoveDance.Client.Loader
{
    /// <summary>
    /// 额外贴图（背景大图等）的加载器，贴图在Resources/Extra下，按名字计数加载和释放。
    /// </summary>
    public static class ExtraLoader
    {
        private static LoaderCache<Texture> s_Textures = new LoaderCache<Texture>("Extra");

        /// <summary>
        /// 加载完成后才结束的加载过程
        /// </summary>
        public static IEnumerator LoadExtraTextureSync(string textureName)
        {
            s_Textures.Load(textureName);
            yield break;
        }

        /// <summary>
        /// Does not count; returns null once the last release has dropped the texture.
        /// </summary>
        public static Texture GetExtraTexture(string textureName)
        {
            return s_Textures.Get(textureName);
        }

        public static void ReleaseExtraTexture(string textureName)
        {
            s_Textures.Release(textureName, null);
        }

        /// <summary>
        /// 加载并计数一次，回调在下一帧送出
        /// </summary>
        public static void LoadExtraTextureAsync(string textureName, Callback<string> callback)
        {
            s_Textures.LoadAsync(textureName, callback);
        }

        /// <summary>
        /// 计数减一，并取消这个回调尚未送出的通知
        /// </summary>
        public static void ReleaseExtraTexture(string textureName, Callback<string> callback)
        {
            s_Textures.Release(textureName, callback);
        }
    }
}
