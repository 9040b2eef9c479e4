/*
 * Decodes a friend record that also carries online details. FriendInfo has a SetFriendMsgInfo
 * overload that copies it into the friend model.
 */
namespace LoveDance.Client.Network.Friend
{
	public class FriendMsgOnlineInfo
	{
		public uint				m_nRoleID;			//角色ID
		public string			m_strName;			//姓名
		public string			m_strNotes;			//备注
		public byte				m_nSex;				//性别
		public ushort			m_nLevel;			//等级
		public int				m_nLine;			//所在线路
		public string			m_strLineName;		//线路名称
		public uint				m_nRoomID;			//房间ID
		public byte				m_bState;			//状态
		public ushort			m_nRelationType;	//关系类型
		public ushort			m_nCallToID;		//回调id
		public bool				m_bIsVIP;			//是否是VIP
		public ushort 			m_nVIPLevel;		//Vip等级
		public uint				m_nOfflineTime;		//离线时间
		public byte             m_nRoomType;		//房间类型
		public bool 			m_IsStar;
		public ushort 			m_StarLockedDegree;
		public ushort 			m_FitDegree;		//相似度
		public ushort 			m_LanternInviteNum;
		public ushort 			m_LwStarInviteNum;

		public FriendMsgOnlineInfo()
		{
		}

		public void doDecode(NetReadBuffer DataIn)
		{
			m_nRoleID = DataIn.GetUInt();
			m_strName = DataIn.GetPerfixString();
			m_strNotes = DataIn.GetPerfixString();
			m_nSex = DataIn.GetByte();
			m_nLevel = DataIn.GetUShort();
			// Line, line name and room id sit between level and state. Each read advances the
			// buffer, so this order must match the server exactly.
			m_nLine = DataIn.GetInt();
			m_strLineName = DataIn.GetPerfixString();
			m_nRoomID = DataIn.GetUInt();
			m_bState = DataIn.GetByte();
			m_nRelationType = DataIn.GetUShort();
			m_nCallToID = DataIn.GetUShort();
			m_bIsVIP = DataIn.GetBool();
			m_nVIPLevel = DataIn.GetUShort();
			// Offline time and the room type byte follow the VIP fields and come before the star
			// fields.
			m_nOfflineTime = DataIn.GetUInt();
			m_nRoomType = DataIn.GetByte();
			m_IsStar = DataIn.GetBool();
			m_StarLockedDegree = DataIn.GetUShort();
			m_FitDegree = DataIn.GetUShort();
			m_LanternInviteNum = DataIn.GetUShort();
			m_LwStarInviteNum = DataIn.GetUShort();

        }
	}
}
