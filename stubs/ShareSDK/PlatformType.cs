// Stands in for the share SDK's Unity plugin (cn.sharesdk.unity3d): the platform a share or an
// authorisation went to, as its result events name it. No file of the game reads a value of it.
namespace cn.sharesdk.unity3d
{
	public enum PlatformType
	{
		Any = 0,
	}
}
