// Stand-in for Unity's UnityEngine.Material: a shader and the property values set on it (nothing
// is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		// Colour properties by name (two lists, which the engine stand-in copies on Instantiate).
		List<string> m_ColorNames = new List<string>();
		List<Color> m_Colors = new List<Color>();

		public Shader shader;
		public int renderQueue;

		// For a placeholder or a copy made by the engine stand-in.
		Material()
		{
		}

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		/// <summary>The main colour, the shader's "_Color".</summary>
		public Color color
		{
			get
			{
				int i = m_ColorNames.IndexOf("_Color");
				return i >= 0 ? m_Colors[i] : Color.white;
			}
			set { SetColor("_Color", value); }
		}

		public void SetColor(string propertyName, Color color)
		{
			int i = m_ColorNames.IndexOf(propertyName);
			if (i >= 0)
			{
				m_Colors[i] = color;
			}
			else
			{
				m_ColorNames.Add(propertyName);
				m_Colors.Add(color);
			}
		}

		/// <summary>There are no shader sources here, so every property the game names is taken as present.</summary>
		public bool HasProperty(string propertyName)
		{
			return true;
		}
	}
}
