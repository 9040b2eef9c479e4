using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.Child
{
    /// <summary>
    /// One child as the server describes it. Wire order: id, name, sex, level, experience, meals
    /// eaten, fatigue, mood, the role that has it out (0 for none), the role whose child it is, title, then a ushort count of
    /// (slot byte, item id) pairs for the clothes it wears.
    /// </summary>
    public class ChildAttr
    {
        public uint ChildID;
        public string StrChildName = string.Empty;
        public Sex_Type SexType;
        public ushort ChildLevel;
        public uint ChildExp;
        public byte EatTimes;
        public uint FatigueValue;
        public uint MoodVlaue;
        public uint BringOutID;
        public uint ParentsID;
        public uint CurTitle;
        public Dictionary<ChildItemType, uint> CurBodyClothDic = new Dictionary<ChildItemType, uint>();

        public bool IsBoy
        {
            get { return SexType == Sex_Type.Male; }
        }

        /// <summary>
        /// Copies every value of the other record; the clothes are copied, not shared.
        /// </summary>
        public void Refresh(ChildAttr other)
        {
            ChildID = other.ChildID;
            StrChildName = other.StrChildName;
            SexType = other.SexType;
            ChildLevel = other.ChildLevel;
            ChildExp = other.ChildExp;
            EatTimes = other.EatTimes;
            FatigueValue = other.FatigueValue;
            MoodVlaue = other.MoodVlaue;
            BringOutID = other.BringOutID;
            ParentsID = other.ParentsID;
            CurTitle = other.CurTitle;
            CurBodyClothDic = new Dictionary<ChildItemType, uint>(other.CurBodyClothDic);
        }

        /// <summary>
        /// The item the child wears in that slot, 0 for none.
        /// </summary>
        public uint GetItemIDByType(ChildItemType type)
        {
            uint itemId = 0;
            CurBodyClothDic.TryGetValue(type, out itemId);
            return itemId;
        }

        public void DoDecode(NetReadBuffer DataIn)
        {
            ChildID = DataIn.GetUInt();
            StrChildName = DataIn.GetPerfixString();
            SexType = (Sex_Type)DataIn.GetByte();
            ChildLevel = DataIn.GetUShort();
            ChildExp = DataIn.GetUInt();
            EatTimes = DataIn.GetByte();
            FatigueValue = DataIn.GetUInt();
            MoodVlaue = DataIn.GetUInt();
            BringOutID = DataIn.GetUInt();
            ParentsID = DataIn.GetUInt();
            CurTitle = DataIn.GetUInt();

            CurBodyClothDic.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; i++)
            {
                ChildItemType slot = (ChildItemType)DataIn.GetByte();
                CurBodyClothDic[slot] = DataIn.GetUInt();
            }
        }
    }
}
