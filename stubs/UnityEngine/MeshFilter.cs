// Stand-in for Unity's UnityEngine.MeshFilter: holds the mesh a MeshRenderer draws.
namespace UnityEngine
{
	public class MeshFilter : Component
	{
		public Mesh sharedMesh;

		/// <summary>In Unity this copies the shared mesh for this filter alone; here both are one mesh.</summary>
		public Mesh mesh
		{
			get { return sharedMesh; }
			set { sharedMesh = value; }
		}
	}
}
