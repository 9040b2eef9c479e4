// Stand-in for Unity's UnityEngine.AudioClip: a named sound (nothing is heard).
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
