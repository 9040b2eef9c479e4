/*
 * Reads one emoticon row in stream order: its id, the id of the group it belongs to, then its
 * sprite name.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Chat
{
    /// <summary>
    /// One chat emoticon: id short, group id short, sprite name.
    /// </summary>
    public class CChatEmoticonInfo : IStaticDataBase<short>, IXQFileLoadable
    {
        public short Key { get; private set; }

        public short GroupId { get; private set; }

        public string SpriteName { get; private set; }

        public bool IsDataValid
        {
            get { return Key > 0; }
        }

        public bool Load(XQFileStream file)
        {
            // A null or closed stream returns false before any field is read, and a row whose id
            // is zero or less is invalid.
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            Key = file.ReadShort();
            GroupId = file.ReadShort();
            SpriteName = file.ReadString();
            return true;
        }
    }
}
