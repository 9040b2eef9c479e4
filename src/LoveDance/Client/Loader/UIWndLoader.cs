using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace LoveDance.Client.Loader
{
    /// <summary>
    /// Textures that windows load by name from Resources/UITexture/, kept until released.
    /// </summary>
    public static class UIWndLoader
    {
        private const string TEXTURE_DIR = "UITexture/";

        private static Dictionary<string, Texture> s_Textures = new Dictionary<string, Texture>();

        /// <summary>
        /// The loaded texture, or null when it is not loaded.
        /// </summary>
        public static Texture GetTexture(string textureName)
        {
            Texture tex = null;
            if (textureName != null)
            {
                s_Textures.TryGetValue(textureName, out tex);
            }
            return tex;
        }

        /// <summary>
        /// Loads the texture over a frame; GetTexture returns it afterwards.
        /// </summary>
        public static IEnumerator LoadTexture(string textureName)
        {
            if (textureName != null && !s_Textures.ContainsKey(textureName))
            {
                yield return null;
                Texture tex = Resources.Load(TEXTURE_DIR + textureName, typeof(Texture)) as Texture;
                if (tex != null)
                {
                    s_Textures[textureName] = tex;
                }
            }
        }

        public static void ReleaseTexture(string textureName)
        {
            if (textureName != null)
            {
                s_Textures.Remove(textureName);
            }
        }
    }
}
