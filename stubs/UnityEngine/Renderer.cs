// Stand-in for Unity's UnityEngine.Renderer: which materials it would draw with and whether it is
// on (nothing is drawn).
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material[] m_Materials = new Material[0];

		public bool enabled = true;
		public bool useLightProbes;

		/// <summary>The first material (null when there is none); setting it replaces the first.</summary>
		public Material material
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set
			{
				if (m_Materials.Length == 0)
				{
					m_Materials = new Material[1];
				}
				m_Materials[0] = value;
			}
		}

		public Material[] materials
		{
			get { return (Material[])m_Materials.Clone(); }
			set { m_Materials = (Material[])value.Clone(); }
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])m_Materials.Clone(); }
			set { m_Materials = (Material[])value.Clone(); }
		}
	}
}
