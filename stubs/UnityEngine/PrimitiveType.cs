// Stand-in for Unity's UnityEngine.PrimitiveType (Unity's values).
namespace UnityEngine
{
	public enum PrimitiveType
	{
		Plane = 4,
	}
}
