// Stand-in for Unity's UnityEngine.TextureFormat (Unity's values).
namespace UnityEngine
{
	public enum TextureFormat
	{
		RGB24 = 3,
	}
}
