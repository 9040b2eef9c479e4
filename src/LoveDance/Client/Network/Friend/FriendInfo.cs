/*
 * Client-side model of one friend, filled from several sources. CopyFrom copies from another
 * FriendInfo. The two SetFriendMsgInfo overloads copy from decoded FriendMsgInfo and
 * FriendMsgOnlineInfo records, and SetPlayerInfo copies from a PlayerInfo. Each setter writes only
 * the fields its source carries and leaves the rest as they were.
 */
using LoveDance.Client.Common;



namespace LoveDance.Client.Network.Friend
{
	public class FriendInfo
	{
		public uint 		m_nRoleID;
		public string 		m_strRoleName;
		public string 		m_strNotes = string.Empty;
		public ushort 		m_nLev;
        public string 		m_strLineName = string.Empty;
		public int			m_nRoomID;
		public byte 		m_nSex;
		public byte 		m_State;
		public bool			m_bPlaying;			//是否在游戏中
		public uint 		m_bRelationType;	//关系类型
		public ushort 		m_bCallToID;		//回调id
		public bool			m_bIsVIP;			//是否是VIP
		public ushort		m_nVIPLevel;		//Vip等级
		public byte			m_nConstellation; 	//星座
		/// <summary>
		/// Outside the class it is read and set only through Line and IsOnLine.
		/// </summary>
		private int			m_nLine;			//Line,区分Friend是否在线
		public uint			m_nOfflineTime;		//离线时长
		public CreateRoomType		m_nRoomType;		//房间类型
		public bool 		m_IsStar;
		public ushort 		m_StarLockedDegree;
		public ushort		m_FitDegree;		//相似度
		public ushort 		m_LanternInviteNum;
		public ushort 		m_LwStarInviteNum;
		
		public FriendInfo()
		{
		}
		
		/// <summary>
		/// Shared static instance; the reference is fixed, but its fields stay writable.
		/// </summary>
		public static readonly FriendInfo Friend = new FriendInfo();

		
		public bool IsOnLine
		{
			get
			{
				// Any line of 0 or more counts as online and -1 as offline, so a fresh instance
				// with m_nLine at 0 reports online.
				return m_nLine > -1;
			}
		}

		public int Line
		{
			get
			{
				return m_nLine;
			}

			set
			{
				m_nLine = value;
			}
		}
		
		/// <summary>
		/// Shallow field-by-field copy of all 22 fields; string fields refer to the same objects as
		/// the source.
		/// </summary>
		public void CopyFrom(FriendInfo info)
		{
			m_nRoleID = info.m_nRoleID;
			m_strRoleName = info.m_strRoleName;
			m_strNotes = info.m_strNotes;
			m_nLev = info.m_nLev;
			m_nSex = info.m_nSex;
			m_nLine = info.m_nLine;
			m_strLineName = info.m_strLineName;
			m_nRoomID = info.m_nRoomID;
			m_State = info.m_State;
			m_bRelationType = info.m_bRelationType;
			m_bCallToID = info.m_bCallToID;
			m_bIsVIP = info.m_bIsVIP;
			m_nVIPLevel = info.m_nVIPLevel;
			m_bPlaying = info.m_bPlaying;
			m_nConstellation = info.m_nConstellation;
			m_nOfflineTime = info.m_nOfflineTime;
			m_nRoomType = info.m_nRoomType;
			m_IsStar = info.m_IsStar;
			m_StarLockedDegree = info.m_StarLockedDegree;
			m_FitDegree = info.m_FitDegree;
			m_LanternInviteNum = info.m_LanternInviteNum;
			m_LwStarInviteNum = info.m_LwStarInviteNum;
		}
		
		public void SetFriendMsgInfo(FriendMsgInfo info)
		{
			// FriendMsgInfo has no line, line name, room, state, playing flag, constellation,
			// offline time or room type, so those keep their current values.
			m_nRoleID = info.m_nRoleID;
			m_strRoleName = info.m_strName;
			m_strNotes = info.m_strNotes;
			m_nLev = info.m_nLevel;
			m_nSex = info.m_nSex;
			m_bRelationType = info.m_nRelationType;
			m_bCallToID = info.m_nCallToID;
			m_bIsVIP = info.m_bIsVIP;
			m_nVIPLevel = info.m_nVIPLevel;
			m_IsStar = info.m_IsStar;
			m_StarLockedDegree = info.m_StarLockedDegree;
			m_FitDegree = info.m_FitDegree;
			m_LanternInviteNum = info.m_LanternInviteNum;
			m_LwStarInviteNum = info.m_LwStarInviteNum;
		}
		
		public void SetFriendMsgInfo(FriendMsgOnlineInfo info)
		{
			
			// Also copies the online fields, but leaves m_bPlaying and m_nConstellation unchanged.
			m_nRoleID = info.m_nRoleID;
			m_strRoleName = info.m_strName;
			m_strNotes = info.m_strNotes;
			m_nLev = info.m_nLevel;
			m_nSex = info.m_nSex;
			m_nLine = info.m_nLine;
			m_strLineName = info.m_strLineName;
			// Convert.ToInt32 throws OverflowException for a uint room id above int.MaxValue.
			m_nRoomID = System.Convert.ToInt32(info.m_nRoomID);
			m_State = info.m_bState;
			m_bRelationType = info.m_nRelationType;
			m_bCallToID = info.m_nCallToID;
			m_bIsVIP = info.m_bIsVIP;
			m_nVIPLevel = info.m_nVIPLevel;
			m_nOfflineTime = info.m_nOfflineTime;
			// The room type byte is cast straight to CreateRoomType.
			m_nRoomType = (CreateRoomType)info.m_nRoomType;
			m_IsStar = info.m_IsStar;
			m_StarLockedDegree = info.m_StarLockedDegree;
			m_FitDegree = info.m_FitDegree;
			m_LanternInviteNum = info.m_LanternInviteNum;
			m_LwStarInviteNum = info.m_LwStarInviteNum;
		}
		
		public void SetPlayerInfo(PlayerInfo info)
		{
			m_nRoleID = info.m_nRoleID;
			m_strRoleName = info.m_strName;
			m_nLev = info.m_nLevel;
			m_nSex = info.m_nSex;

			m_nConstellation = info.m_nConstellation;
			// The VIP flag is derived from the level: level 3 gives true, level 0 gives false.
			m_bIsVIP = info.m_nVIPLevel > 0;
			m_nVIPLevel = info.m_nVIPLevel;
		}		
	}
}
