// Stand-in for Unity's UnityEngine.LightType and UnityEngine.LightRenderMode (Unity's values).
namespace UnityEngine
{
	public enum LightType
	{
		Directional = 1,
	}

	public enum LightRenderMode
	{
		ForcePixel = 1,
	}
}
