// Stand-in for Unity's UnityEngine.Texture2D: keeps its size and the pixels set on it.
namespace UnityEngine
{
	public class Texture2D : Texture
	{
		Color[] m_Pixels;

		// For a placeholder or a copy made by the engine stand-in.
		Texture2D()
		{
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			m_Width = width;
			m_Height = height;
			m_Pixels = new Color[width * height];
		}

		public void SetPixels(Color[] colors)
		{
			m_Pixels = (Color[])colors.Clone();
		}

		/// <summary>Uploads the pixels to the graphics card in Unity; there is none here.</summary>
		public void Apply()
		{
		}
	}
}
