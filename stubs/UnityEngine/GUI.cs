// Stand-in for Unity's UnityEngine.GUI (immediate-mode GUI): nothing is drawn, nothing is clicked.
namespace UnityEngine
{
	public static class GUI
	{
		public static void Label(Rect position, string text)
		{
		}

		public static bool Button(Rect position, string text)
		{
			return false;
		}
	}
}
