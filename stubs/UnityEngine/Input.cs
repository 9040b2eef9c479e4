// Stand-in for Unity's UnityEngine.Input: no input device, so no key is ever pressed and no finger
// touches the screen.
namespace UnityEngine
{
	public static class Input
	{
		public static int touchCount { get { return 0; } }
		public static Vector3 mousePosition { get { return Vector3.zero; } }

		public static bool GetKey(KeyCode key) { return false; }
		public static bool GetKeyDown(KeyCode key) { return false; }
		public static bool GetKeyUp(KeyCode key) { return false; }

		/// <summary>Unity throws for an index past touchCount; with no touches every index is past it.</summary>
		public static Touch GetTouch(int index)
		{
			throw new System.ArgumentException("Index out of bounds.");
		}
	}
}
