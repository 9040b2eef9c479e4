// Stand-in for Unity's UnityEngine.Light: its settings only (nothing is lit).
namespace UnityEngine
{
	public class Light : Behaviour
	{
		public LightType type;
		public Color color = Color.white;
		public float intensity = 1f;
		public int cullingMask = -1;
		public LightRenderMode renderMode;
	}
}
