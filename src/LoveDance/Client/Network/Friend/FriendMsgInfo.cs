/*
 * Decodes a friend record without online details: id, name, notes, sex, level, relation type, call
 * id, VIP flag and level, star flag, star locked degree, fit degree and two invite counts, in that
 * wire order. FriendInfo.SetFriendMsgInfo copies it into the friend model.
 */
namespace LoveDance.Client.Network.Friend
{
	public class FriendMsgInfo
	{
		public uint				m_nRoleID;		//角色ID
		public string			m_strName;		//姓名
		public string			m_strNotes;		//备注
		public byte				m_nSex;			//性别
		public ushort			m_nLevel;		//等级
		public ushort			m_nRelationType;	//关系类型
		public ushort			m_nCallToID;		//回调id
		public bool				m_bIsVIP;			//是否是VIP
		public ushort 			m_nVIPLevel;		//Vip等级
		public bool 			m_IsStar;
		public ushort 			m_StarLockedDegree;
		public ushort 			m_FitDegree;		//相似度
		public ushort 			m_LanternInviteNum;
		public ushort 		m_LwStarInviteNum;

		public FriendMsgInfo()
		{
		}

		public void doDecode(NetReadBuffer DataIn)
		{
			m_nRoleID = DataIn.GetUInt();
			m_strName = DataIn.GetPerfixString();
			m_strNotes = DataIn.GetPerfixString();
			m_nSex = DataIn.GetByte();
			m_nLevel = DataIn.GetUShort();
			m_nRelationType = DataIn.GetUShort();
			m_nCallToID = DataIn.GetUShort();
			m_bIsVIP = DataIn.GetBool();
			m_nVIPLevel = DataIn.GetUShort();
			m_IsStar = DataIn.GetBool();
			m_StarLockedDegree = DataIn.GetUShort();
			m_FitDegree = DataIn.GetUShort();
			m_LanternInviteNum = DataIn.GetUShort();
            m_LwStarInviteNum = DataIn.GetUShort();

        }
	}
}
