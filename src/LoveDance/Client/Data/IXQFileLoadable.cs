using LoveDance.Client.Common;

namespace LoveDance.Client.Data
{
    /// <summary>
    /// Anything that reads itself from a static data stream.
    /// </summary>
    public interface IXQFileLoadable
    {
        bool Load(XQFileStream file);
    }
}
