// Stand-in for Unity's UnityEngine.SkinnedMeshRenderer: a skinned mesh and the bones it follows
// (nothing is drawn).
namespace UnityEngine
{
	public class SkinnedMeshRenderer : Renderer
	{
		public Transform[] bones = new Transform[0];
		public Mesh sharedMesh;
		public bool updateWhenOffscreen;
	}
}
