/*
 * One item requirement: an item id and a quantity, read from the stream in that order.
 */
using LoveDance.Client.Common;
namespace LoveDance.Client.Data.Chat
{
    public class CChatUseItem : IItemBriefInfo
    {
        public CChatUseItem()
        {
        }

        public uint ItemId
        {
            get;
            private set;
        }

        public ushort Count
        {
            get;
            private set;
        }

        /// <summary>
        /// Always -1; this value is not read from the stream.
        /// </summary>
        public int Matune
        {
            get { return -1; }
        }

        public bool Load(XQFileStream file)
        {
            if (file != null && file.IsOpen())
            {
                ItemId = file.ReadUInt();
                Count = file.ReadUShort();
                return true;
            }
            return false;
        }
    }

}
