// Stand-in for Unity's UnityEngine.Material: a shader and the property values set on it (nothing
// is drawn).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

		public Shader shader;
		public int renderQueue;

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		/// <summary>The main colour, the shader's "_Color".</summary>
		public Color color
		{
			get
			{
				Color c;
				return m_Colors.TryGetValue("_Color", out c) ? c : Color.white;
			}
			set { SetColor("_Color", value); }
		}

		public void SetColor(string propertyName, Color color)
		{
			m_Colors[propertyName] = color;
		}

		/// <summary>There are no shader sources here, so every property the game names is taken as present.</summary>
		public bool HasProperty(string propertyName)
		{
			return true;
		}
	}
}
