// Stand-in for Unity's UnityEngine.MeshRenderer: draws a MeshFilter's mesh in Unity (nothing here).
namespace UnityEngine
{
	public class MeshRenderer : Renderer
	{
	}
}
