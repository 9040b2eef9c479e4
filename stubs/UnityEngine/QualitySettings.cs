// Stand-in for Unity's UnityEngine.QualitySettings: keeps the value set, nothing is drawn.
namespace UnityEngine
{
	public static class QualitySettings
	{
		public static int vSyncCount { get; set; }
	}
}
