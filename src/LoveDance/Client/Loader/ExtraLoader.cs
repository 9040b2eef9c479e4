using UnityEngine;

namespace LoveDance.Client.Loader
{
    /// <summary>
    /// 大图贴图的加载器，贴图在Resources/Extra下
    /// </summary>
    public static class ExtraLoader
    {
        private static LoaderCache<Texture> s_Textures = new LoaderCache<Texture>("Extra");

        public static void ReleaseExtraTexture(string textureName)
        {
            s_Textures.Release(textureName, null);
        }
    }
}
