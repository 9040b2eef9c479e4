/*
 * Loads, gets and releases atlases by name, each call handed to one shared LoaderCache rooted at
 * the "Atlas" folder.
 */
using System.Collections;
using UnityEngine;

namespace LoveDance.Client.Loader
{
    /// <summary>
    /// 界面图集的加载器，图集在Resources/Atlas下；按加载次数计数，释放到零时卸下
    /// </summary>
    public static class UIAtlasLoader
    {
        private static LoaderCache<UIAtlas> s_Atlases = new LoaderCache<UIAtlas>("Atlas");

        public static IEnumerator LoadUIAtlasAsync(string atlasName)
        {
            s_Atlases.Load(atlasName);
            // The load runs before this yield, in the coroutine's first step. The yield only hands
            // one frame back to the caller.
            yield return null;
        }

        public static Object GetUIAtlas(string atlasName)
        {
            return s_Atlases.Get(atlasName);
        }

        public static void ReleaseUIAtlas(string atlasName)
        {
            s_Atlases.Release(atlasName, null);
        }
    }
}
