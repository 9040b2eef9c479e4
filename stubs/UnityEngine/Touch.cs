// Stand-in for Unity's UnityEngine.Touch and UnityEngine.TouchPhase: one finger on the screen.
namespace UnityEngine
{
	public enum TouchPhase
	{
		Moved = 1,
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}
}
