// Stand-in for Unity's UnityEngine.Texture2D: keeps its size (nothing reads pixels back here).
namespace UnityEngine
{
	public class Texture2D : Texture
	{
		// For a placeholder or a copy made by the engine stand-in.
		Texture2D()
		{
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			m_Width = width;
			m_Height = height;
		}

		/// <summary>Nothing draws or reads the pixels, so none are kept.</summary>
		public void SetPixels(Color[] colors)
		{
		}

		/// <summary>Uploads the pixels to the graphics card in Unity; there is none here.</summary>
		public void Apply()
		{
		}
	}
}
