using System.Collections;
using UnityEngine;

namespace LoveDance.Client.Loader
{
    /// <summary>
    /// Textures that windows load by name from Resources/UITexture/, kept until released.
    /// </summary>
    public static class UIWndLoader
    {
        private static LoaderCache<Texture> s_Textures = new LoaderCache<Texture>("UITexture");

        /// <summary>
        /// The loaded texture, or null when it is not loaded.
        /// </summary>
        public static Texture GetTexture(string textureName)
        {
            return s_Textures.Get(textureName);
        }

        /// <summary>
        /// Loads the texture over a frame; GetTexture returns it afterwards.
        /// </summary>
        public static IEnumerator LoadTexture(string textureName)
        {
            yield return null;
            s_Textures.Load(textureName);
        }

        public static void ReleaseTexture(string textureName)
        {
            s_Textures.Release(textureName, null);
        }
    }
}
