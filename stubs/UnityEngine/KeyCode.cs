// Stand-in for Unity's UnityEngine.KeyCode: the keys the game asks about (Unity's values).
namespace UnityEngine
{
	public enum KeyCode
	{
		A = 97,
		R = 114,
		RightArrow = 275,
		LeftArrow = 276,
		LeftShift = 304,
	}
}
