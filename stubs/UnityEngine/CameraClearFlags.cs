// Stand-in for Unity's UnityEngine.CameraClearFlags (Unity's values).
namespace UnityEngine
{
	public enum CameraClearFlags
	{
		Skybox = 1,
		Depth = 3,
		Nothing = 4,
	}
}
