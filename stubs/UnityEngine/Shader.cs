// Stand-in for Unity's UnityEngine.Shader: a named shader (nothing is drawn).
namespace UnityEngine
{
	public class Shader : Object
	{
	}
}
