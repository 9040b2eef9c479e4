/*
 * Counts icon textures under Resources/Icon through one cache: each LoadTextureAsync adds a count
 * that one ReleaseTexture takes back, and GetTexture reads without counting.
 */
using LoveDance.Client.Common;
using UnityEngine;

namespace LoveDance.Client.Loader
{
    /// <summary>
    /// 图标贴图的加载器，图标在Resources/Icon下
    /// </summary>
    public static class IconLoader
    {
        private static LoaderCache<Texture> s_Icons = new LoaderCache<Texture>("Icon");

        public static void LoadTextureAsync(string iconName, Callback<string> callback)
        {
            s_Icons.LoadAsync(iconName, callback);
        }

        public static Texture GetTexture(string iconName)
        {
            return s_Icons.Get(iconName);
        }

        public static void ReleaseTexture(string iconName, Callback<string> callback)
        {
            // The same callback cancels its undelivered notice.
            s_Icons.Release(iconName, callback);
        }
    }
}
