using System.Collections;
using UnityEngine;

namespace LoveDance.Client.Loader
{
    /// <summary>
    /// UI图集的加载器，图集在Resources/UI/Atlas下，按名字计数加载和释放。
    /// </summary>
    public static class UIAtlasLoader
    {
        private static LoaderCache<UIAtlas> s_Atlases = new LoaderCache<UIAtlas>("UI/Atlas");

        /// <summary>
        /// 已加载的图集，没有加载过时为null
        /// </summary>
        public static Object GetUIAtlas(string atlasName)
        {
            return s_Atlases.Get(atlasName);
        }

        /// <summary>
        /// 加载完成后才结束的加载过程
        /// </summary>
        public static IEnumerator LoadUIAtlasAsync(string atlasName)
        {
            s_Atlases.Load(atlasName);
            yield break;
        }

        public static void ReleaseUIAtlas(string atlasName)
        {
            s_Atlases.Release(atlasName, null);
        }
    }
}
