/*
 * Decodes one star degree level: a ushort star count, a uint effect, a tip, then a ushort count of
 * int completion states.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.Friend
{
	public class StarFriendDegreeCondition
	{
        public ushort m_StarNum; 
		public uint	m_Effect;					// 效果
		public string m_Tip;					// 提示信息
		public List<int> m_ConditionList;		// 每个子项的完成状态
	    public StarFriendDegreeCondition()
		{
		}

	    public void doDecode(NetReadBuffer DataIn)
	    {
            m_StarNum = DataIn.GetUShort();
            m_Effect = DataIn.GetUInt();
            m_Tip = DataIn.GetPerfixString();
            ushort iCount = DataIn.GetUShort();
            // Capacity is preset to the count, and each decode replaces any earlier list.
            m_ConditionList = new List<int>(iCount);
            for (ushort i = 0; i < iCount;++i )
            {
                m_ConditionList.Add(DataIn.GetInt());
            }
	    }
	}
}
