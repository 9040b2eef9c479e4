// Stand-in for Unity's UnityEngine.ForceMode (Unity's values).
namespace UnityEngine
{
	public enum ForceMode
	{
		Acceleration = 5,
	}
}
