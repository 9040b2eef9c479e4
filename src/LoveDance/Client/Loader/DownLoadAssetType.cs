/*
 * Byte codes for download asset kinds, counted from None = 0 up to MAX = 8.
 */
namespace LoveDance.Client.Loader
{
    public enum DownLoadAssetType : byte
    {
        None = 0,
        ConfigVersion,
        AssetConfig,
        Texture,
        Text,
        Audio,
        Movie,
        AssetBundle,
        MAX,
    };
}
