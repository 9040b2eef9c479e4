// Stand-in for Unity's UnityEngine.Mesh: geometry (nothing is drawn).
namespace UnityEngine
{
	public class Mesh : Object
	{
		public int subMeshCount = 1;
	}
}
