namespace LoveDance.Client.Network.Child
{
    /// <summary>
    /// A child's growth values after a change. Wire order: child id, level, experience, meals
    /// eaten, fatigue, mood.
    /// </summary>
    public class ChildGrowUpAttr
    {
        public uint m_ChildID;
        public ushort m_nChildLevel;
        public uint m_nChildExp;
        public byte m_EatTimes;
        public uint m_nFatigueValue;
        public uint m_nMoodVlaue;

        public void DoDecode(NetReadBuffer DataIn)
        {
            m_ChildID = DataIn.GetUInt();
            m_nChildLevel = DataIn.GetUShort();
            m_nChildExp = DataIn.GetUInt();
            m_EatTimes = DataIn.GetByte();
            m_nFatigueValue = DataIn.GetUInt();
            m_nMoodVlaue = DataIn.GetUInt();
        }
    }
}
