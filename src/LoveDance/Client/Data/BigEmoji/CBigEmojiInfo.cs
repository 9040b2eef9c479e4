/*
 * One emoji row: a uint id, a type byte, a ushort atlas id and a length-prefixed sprite name, read
 * in that order.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.BigEmoji
{
    /// <summary>
    /// 大表情表的一行：表情ID、种类、所在图集和精灵名
    /// </summary>
    public class CBigEmojiInfo : IXQFileLoadable
    {
        public uint ID;
        public byte Type;
        /// <summary>
        /// Matches CBigEmojiAtlasInfo.AtlasID; BigEmojiDataMgr.GetEmojiAtlasName turns it into an
        /// atlas name.
        /// </summary>
        public ushort AtlasID;
        public string SpriteName = string.Empty;

        public bool Load(XQFileStream file)
        {
            ID = file.ReadUInt();
            Type = file.ReadByte();
            AtlasID = file.ReadUShort();
            SpriteName = file.ReadString();
            return true;
        }
    }
}
