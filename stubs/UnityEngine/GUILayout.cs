// Stand-in for Unity's UnityEngine.GUILayout (immediate-mode GUI layout): nothing is drawn, nothing
// is clicked, the scroll position stays where it is.
namespace UnityEngine
{
	public static class GUILayout
	{
		public static Vector2 BeginScrollView(Vector2 scrollPosition)
		{
			return scrollPosition;
		}

		public static void EndScrollView()
		{
		}

		public static bool Button(string text)
		{
			return false;
		}
	}
}
