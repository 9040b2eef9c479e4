// Stand-in for Unity's UnityEngine.WrapMode and UnityEngine.PlayMode (Unity's values: the game
// also casts wrap modes from its data tables).
namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8,
	}

	public enum PlayMode
	{
		StopSameLayer = 0,
	}
}
