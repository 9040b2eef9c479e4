/*
 * Reads one emoticon group row in fixed stream order: the id, the kind as a byte, then the atlas
 * name. A row whose id is zero or less is invalid.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Chat
{
    /// <summary>
    /// One emoticon group: id short, type byte, the atlas of its sprites.
    /// </summary>
    public class CChatEmoticonGroupInfo : IStaticDataBase<short>, IXQFileLoadable
    {
        public short Key { get; private set; }

        public ChatEmoticonType EmoticonType { get; private set; }

        public string Atlas { get; private set; }

        public bool IsDataValid
        {
            get { return Key > 0; }
        }

        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            Key = file.ReadShort();
            // The byte is cast without a range check, so a value outside the enum's members is
            // kept as a bare number.
            EmoticonType = (ChatEmoticonType)file.ReadByte();
            Atlas = file.ReadString();
            return true;
        }
    }
}
