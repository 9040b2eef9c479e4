using LoveDance.Client.Common;

namespace LoveDance.Client.Network.Amusement
{
    /// <summary>
    /// One amusement room in the hall's list. Wire order: room id, name, whether it has a
    /// password, whether it is a cat-walk room, scene, capacity, theme colour (0 for none), then
    /// the number of boys and of girls in it.
    /// </summary>
    public class AmusementRoomBrief : IDoDecode
    {
        public uint m_RoomID;
        public string m_RoomName = string.Empty;
        public bool m_HasPwd;
        public bool m_isCatWalk;
        public byte m_Scene;
        public byte m_nCapacity;
        public byte m_Color;
        private byte m_nMaleCount;
        private byte m_nFemaleCount;

        /// <summary>
        /// How many players of this sex are in the room; 0 for any other value.
        /// </summary>
        public int GetCountBySex(Sex_Type sex)
        {
            if (sex == Sex_Type.Male)
            {
                return m_nMaleCount;
            }
            if (sex == Sex_Type.Female)
            {
                return m_nFemaleCount;
            }
            return 0;
        }

        public void doDecode(NetReadBuffer DataIn)
        {
            m_RoomID = DataIn.GetUInt();
            m_RoomName = DataIn.GetPerfixString();
            m_HasPwd = DataIn.GetBool();
            m_isCatWalk = DataIn.GetBool();
            m_Scene = DataIn.GetByte();
            m_nCapacity = DataIn.GetByte();
            m_Color = DataIn.GetByte();
            m_nMaleCount = DataIn.GetByte();
            m_nFemaleCount = DataIn.GetByte();
        }
    }
}
