/*
 * One atlas row of the big emoji table, read as a ushort id followed by a length-prefixed UTF-8
 * name.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.BigEmoji
{
    /// <summary>
    /// 大表情图集表的一行：图集ID和图集名
    /// </summary>
    public class CBigEmojiAtlasInfo : IXQFileLoadable
    {
        public ushort AtlasID;
        public string AtlasName = string.Empty;

        public bool Load(XQFileStream file)
        {
            AtlasID = file.ReadUShort();
            AtlasName = file.ReadString();
            // Always returns true; a short file shows up instead through the stream closing, seen
            // in IsOpen or ReadFailed.
            return true;
        }
    }
}
