/*
 * Defines the client and server message classes for the friend features: location updates and
 * nearby-player lookup, recommended friends, following a friend into a room, friend grouping and
 * circle data, call-to-friend, and star friend invitations, progress and configuration. C2S
 * classes that carry fields write them in a fixed order in doEncode. Each S2C class reads its
 * fields back in a fixed wire order in doDecode, often as a ushort count followed by that many
 * entries decoded by a helper type such as NearbyPlayer. Several S2C classes expose a static
 * CreateMsg factory that returns a fresh instance for decoding.
 */
using System;
using UnityEngine;
using LoveDance.Client.Common;
using System.Collections.Generic;
namespace LoveDance.Client.Network.Friend
{
    /// <summary>
    /// Reports the player's current location; doEncode writes m_fX and then m_fY as floats, and the
    /// receiving side depends on that order.
    /// </summary>
    public class GameMsg_C2S_UpdateLBSPositon:GameMsgBase
    {
        public float m_fX = 0f;
        public float m_fY = 0f;
        public GameMsg_C2S_UpdateLBSPositon():base(GameMsgType.MSG_C2S_UpdateLBSPositon)
        {

        }
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutFloat(m_fX);
            DataOut.PutFloat(m_fY);
            return true;
        }
    }
    /// <summary>
    /// Requests players near the reported location, sending only the type byte; the reply class
    /// below has a byte field with the same name.
    /// </summary>
    public class GameMsg_C2S_GetNearbyPlayers : GameMsgBase
    {
        /// <summary>
        /// 请求附近的人
        /// </summary>
        public byte m_LBSGetInfoType = 0;
        public GameMsg_C2S_GetNearbyPlayers()
            : base(GameMsgType.MSG_C2S_GetNearbyPlayers)
        {

        }
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_LBSGetInfoType);
            return true;
        }
    }

    /// <summary>
    /// Reply to the nearby-player request: a type byte, a ushort count, and then that many
    /// NearbyPlayer records decoded back to back.
    /// </summary>
    public class GameMsg_S2C_NearbyPlayers : GameMsgBase
    {
        /// <summary>
        /// 请求附近的人成功
        /// </summary> 
        public byte m_LBSGetInfoType = 0;
        public List<NearbyPlayer> m_NearbyPlayers = new List<NearbyPlayer>();
        public GameMsg_S2C_NearbyPlayers()
            : base(GameMsgType.MSG_S2C_NearbyPlayers)
        {

        }
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_LBSGetInfoType = DataIn.GetByte();
            // The count bounds the loop, so a count of 0 leaves the list empty. Each record must
            // consume exactly its own bytes, or every later record is read misaligned.
            ushort size = DataIn.GetUShort();
            // Counts down rather than up: with size 3 the body runs at 3, 2 and 1 and stops at 0,
            // so exactly three records are read.
            for (; size > 0; --size)
            {
                NearbyPlayer Tmp = new NearbyPlayer();
                Tmp.doDecode(DataIn);
                // Records are appended to the list created with the instance; nothing here clears
                // it.
                m_NearbyPlayers.Add(Tmp);
            }
            return true;
        }
        /// <summary>
        /// Factory that returns a new, empty instance for decoding an incoming message of this
        /// type.
        /// </summary>
        static public GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_NearbyPlayers();
        }
    }
    /// <summary>
    /// One entry of the nearby-player list, filled through doDecode from the incoming buffer.
    /// </summary>
    public class NearbyPlayer
    {
        /// <summary>
        /// Not read from the wire; doDecode derives it from m_callTo.
        /// </summary>
        public bool isStranger = false;
        public uint m_nRoleID = 0;
        public string m_strRoleName = String.Empty;
        public ushort m_nLevel = 1;
        public ushort m_nVIPLevel = 0;
        public byte m_nSex = 0;
        public int m_nLine = 0;
        public float m_fDist = 0f;
        public float m_fX = 0f;
        public float m_fY = 0f;
        public byte m_callTo = 0;

        public NearbyPlayer() { }
        /// <summary>
        /// Reads the ten wire fields in a fixed order: role ID, length-prefixed name, level, VIP
        /// level, sex, line, distance, X, Y, and the call-to byte.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            m_nRoleID = DataIn.GetUInt();
            m_strRoleName = DataIn.GetPerfixString();
            m_nLevel = DataIn.GetUShort();
            m_nVIPLevel = DataIn.GetUShort();
            m_nSex = DataIn.GetByte();
            m_nLine = DataIn.GetInt();
            m_fDist = DataIn.GetFloat();
            m_fX = DataIn.GetFloat();
            m_fY = DataIn.GetFloat();
            m_callTo = DataIn.GetByte();
            // A call-to byte of 0 marks the player as a stranger; for example, 0 gives true, while
            // 1 or 2 gives false.
            isStranger = m_callTo == 0 ? true : false;
        }
    }

    /// <summary>
    /// 获取推荐好友消息
    /// </summary>
    public class GameMsg_C2S_GetRecommendFriends : GameMsgBase
    {
        public byte m_nRefreshType = 0;
        /// <summary>
        /// 请求次数 用于校验是否正常刷新
        /// </summary>
        public int m_nRefreshCount = 0;

        public GameMsg_C2S_GetRecommendFriends()
            : base(GameMsgType.MSG_C2S_GetRecommendFriends)
        {

        }
        /// <summary>
        /// Writes the refresh type byte followed by the request count as an int; m_nRefreshCount is
        /// sent exactly as the caller set it, since this class never changes it.
        /// </summary>
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nRefreshType);
            DataOut.PutInt(m_nRefreshCount);
            return true;
        }

    }

    /// <summary>
    /// Result of a recommended-friend request: an error byte, a cooldown float, the remaining
    /// chances, and then a ushort-counted list of PlayerInfo.
    /// </summary>
    public class GameMsg_S2C_GetRecommendFriendsResult : GameMsgBase
    {
        //包括错误码+CD时间+次数
        public byte m_nErrorType = 0;
        //距离下次请求的时间（客户端自己实现倒计时）
        public float m_nRefreshCDTime = 0;
        //剩余次数
        public ushort m_nRefreshChance = 0;

        public List<PlayerInfo> m_ListPlayerInfos = new List<PlayerInfo>();
        public GameMsg_S2C_GetRecommendFriendsResult()
            : base(GameMsgType.MSG_S2C_GetRecommendFriendsResult)
        {

        }
        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The three header fields are always read first, whatever the error code; the player
            // list follows and may have a count of 0.
            m_nErrorType = DataIn.GetByte();
            m_nRefreshCDTime = DataIn.GetFloat();
            m_nRefreshChance = DataIn.GetUShort();
            ushort size = DataIn.GetUShort();
            for (int loop = 0; loop < size; loop++)
            {
                PlayerInfo tmpInfo = new PlayerInfo();
                tmpInfo.doDecode(DataIn);
                m_ListPlayerInfos.Add(tmpInfo);
            }
            return true;
        }
        static public GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_GetRecommendFriendsResult();
        }
    }
    /// <summary>
    /// First step of following a friend into a room; sends the platform byte, the target role ID
    /// and the UI source byte, in that order.
    /// </summary>
    public class GameMsg_C2S_FriendFollowTryEnterRoom:GameMsgBase
    {
        /// <summary>
        /// 标识 0：android 1：ios 2：pc 3：首次启动加载
        /// </summary>
        public byte m_nPhoneOS = 0;
        /// <summary>
        /// 跟随对象的ID
        /// </summary>
        public uint m_nFollowRoleId=0;
        /// <summary>
        /// 1：表示从聊天进来，2：表示从私信好友进来
        /// </summary>
        public byte m_nFriendUIFrom = 0;
        public GameMsg_C2S_FriendFollowTryEnterRoom()
            : base(GameMsgType.MSG_C2S_FriendFollowTryEnterRoom)
        {

        }
       public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nPhoneOS);
            DataOut.PutUInt(m_nFollowRoleId);
            DataOut.PutByte(m_nFriendUIFrom);
            return true;
        }
    }
    /// <summary>
    /// Decodes a single uint identifying the follow target when the server reports that a room
    /// password is needed.
    /// </summary>
    public class GameMsg_S2C_FriendFollowRequirePwd : GameMsgBase
    {
        /// <summary>
        /// 跟随对象的房间ID
        /// </summary>
        public uint m_nFollowRoleId;

        public GameMsg_S2C_FriendFollowRequirePwd()
            : base(GameMsgType.MSG_S2C_FriendFollowRequirePwd)
        {

        }
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nFollowRoleId = DataIn.GetUInt();
            return true;
        }
        static public GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_FriendFollowRequirePwd();
        }
    }
    /// <summary>
    /// Sends the follow target, the room password and the UI source byte in that order;
    /// m_strRoomPwd has no default, so PutString receives whatever the caller assigned.
    /// </summary>
    public class GameMsg_C2S_FriendFollowEnterRoom : GameMsgBase
    {
        /// <summary>
        /// 跟随对象的ID
        /// </summary>
        public uint m_nFollowRoleId;
        /// <summary>
        /// 房间密码
        /// </summary>
        public string m_strRoomPwd;
        /// <summary>
        /// 1：表示从聊天进来，2：表示从私信好友进来
        /// </summary>
        public byte m_nFriendUIFrom = 0;
        public GameMsg_C2S_FriendFollowEnterRoom()
            : base(GameMsgType.MSG_C2S_FriendFollowEnterRoom)
        {

        }
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_nFollowRoleId);
            DataOut.PutString(m_strRoomPwd);
            DataOut.PutByte(m_nFriendUIFrom);
            return true;
        }
    }
    /// <summary>
    /// The byte is cast straight to FriendFollowError without a range check, so a code outside the
    /// enum still decodes as an unnamed enum value.
    /// </summary>
    public class GameMsg_S2C_FriendFollowFail : GameMsgBase
    {
        public FriendFollowError m_nError;

        public GameMsg_S2C_FriendFollowFail()
            : base(GameMsgType.MSG_S2C_FriendFollowFail)
        {

        }
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nError = (FriendFollowError)DataIn.GetByte();
            return true;
        }
        static public GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_FriendFollowFail();
        }
    }
    /// <summary>
    /// Carries only the friend limit as a ushort, so the decoded limit lies between 0 and 65535.
    /// </summary>
    public class GameMsg_S2C_ResultFriendNum : GameMsgBase
    {
        /// <summary>
        /// 好友上限数
        /// </summary>
        public ushort m_nMaxNum = 0;

        public GameMsg_S2C_ResultFriendNum()
            : base(GameMsgType.MSG_S2C_ResultFriendNum)
        {

        }
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nMaxNum = DataIn.GetUShort();
            return true;
        }
        static public GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ResultFriendNum();
        }
    }

    /// <summary>
    /// 玩家分组消息
    /// </summary>
    public class GameMsg_C2S_FriendGrouping : GameMsgBase
    {
        ///* 归哪类好友列表 0，特殊 1，entry配置读取 */
        public ushort m_nCallTo;
        /* 玩家ID列表 */
        public List<uint> m_nFriendIDList;

        public GameMsg_C2S_FriendGrouping()
            : base(GameMsgType.MSG_C2S_FriendGrouping)
        {
        }
        /// <summary>
        /// Writes the group value, then the ID count and each ID. A null m_nFriendIDList is sent as
        /// a count of 0 with no IDs. For the IDs {5, 9}, the order is m_nCallTo, 2, 5, 9.
        /// </summary>
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUShort(m_nCallTo);
            ushort num = m_nFriendIDList == null ? (ushort)0 : (ushort)m_nFriendIDList.Count;
            DataOut.PutUShort(num);
            if (num > 0)
            {
                for (int i = 0; i < num; i++)
                {
                    DataOut.PutUInt(m_nFriendIDList[i]);
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Reply to grouping: an error byte, a ushort-counted list of names, the group value, and then
    /// a ushort-counted list of role IDs, all in that order.
    /// </summary>
    public class GameMsg_S2C_FriendGrouping : GameMsgBase
    {
        /* 操作成功或失败 */
        public FriendGroupError m_nError;
        /* 剩余玩家名字列表 */
        public List<string> m_nErrorIDList;
        public ushort m_nCallTo = 0;//同上
        public List<uint> m_nFriendIDList;

        public GameMsg_S2C_FriendGrouping()
            : base(GameMsgType.MSG_S2C_FriendGrouping)
        {
        }
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nError = (FriendGroupError)DataIn.GetByte();
            ushort num = DataIn.GetUShort();
            // Both lists are built fresh on each decode, so they are empty rather than null when
            // their counts are 0.
            m_nErrorIDList = new List<string>();
            for (int i = 0; i < num; i++)
            {
                string name = DataIn.GetPerfixString();
                m_nErrorIDList.Add(name);
            }
            m_nCallTo = DataIn.GetUShort();
            m_nFriendIDList = new List<uint>();
            // num is reused for the second count and must be re-read here, because the value from
            // the first loop no longer applies.
            num = DataIn.GetUShort();
            for (int i = 0; i < num; i++)
            {
                uint id = DataIn.GetUInt();
                m_nFriendIDList.Add(id);
            }
            return true;
        }
	}

    /// <summary>
    /// Decodes a ushort count followed by that many FriendCircleInfo records; each decode replaces
    /// the list instead of appending to it.
    /// </summary>
    public class GameMsg_S2C_FriendCircleInfo:GameMsgBase
    {
        public List<FriendCircleInfo> m_CircleInfoList;
        public GameMsg_S2C_FriendCircleInfo() : base(GameMsgType.MSG_S2C_FriendCircleInfo)
        {

        }
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_CircleInfoList = new List<FriendCircleInfo>();
            ushort CircleNum = DataIn.GetUShort();
            for (int loop = 0; loop < CircleNum;++loop )
            {
                FriendCircleInfo tmpInfo = new FriendCircleInfo();
                tmpInfo.doDecode(DataIn);
                m_CircleInfoList.Add(tmpInfo);
            }
            return true;
        }
    }
    /// <summary>
    /// Holds two consecutive counted lists, FriendRelation records followed by FriendCallInfo
    /// records. The second count comes directly after the last relation, so each relation decode
    /// must consume exactly its own bytes.
    /// </summary>
    public class GameMsg_S2C_FriendCircleConfigInfo:GameMsgBase
    {
        public List<FriendRelation> m_FriendRelationList;
        public List<FriendCallInfo> m_FriendCallInfoList;
        public GameMsg_S2C_FriendCircleConfigInfo() : base(GameMsgType.MSG_S2C_FriendCircleConfigInfo)
        {

        }
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_FriendRelationList = new List<FriendRelation>();
            ushort nFriendRelationNum = DataIn.GetUShort();
            for (int loop = 0; loop < nFriendRelationNum; ++loop)
            {
                FriendRelation tmpRelation = new FriendRelation();
                tmpRelation.doDecode(DataIn);
                m_FriendRelationList.Add(tmpRelation);
            }

            m_FriendCallInfoList = new List<FriendCallInfo>();
            ushort nFriendCallInfoNum = DataIn.GetUShort();
            for (int loop = 0; loop < nFriendCallInfoNum; ++loop )
            {
                FriendCallInfo tmpCall = new FriendCallInfo();
                tmpCall.doDecode(DataIn);
                m_FriendCallInfoList.Add(tmpCall);
            }
            return true;
        }
    }

    /// <summary>
    /// A request with no fields of its own; only the message type passed to the base identifies it.
    /// </summary>
    public class GameMsg_C2S_DoCallToFriend : GameMsgBase
    {
        public GameMsg_C2S_DoCallToFriend():base(GameMsgType.MSG_C2S_DoCallToFriend)
        {
            //nothing to do
        }
    }

    /// <summary>
    /// Result of a call-to-friend request, decoded as one byte cast to DoCallResult.
    /// </summary>
    public class GameMsg_S2C_DoCallToFriend : GameMsgBase
    {
        public DoCallResult m_Error;
        public GameMsg_S2C_DoCallToFriend()
            : base(GameMsgType.MSG_S2C_DoCallToFriend)
        {
        }
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_Error = (DoCallResult)DataIn.GetByte();
            return true;
        }
    }

    /// <summary>
    /// A request with no fields, identified only by its message type.
    /// </summary>
    public class GameMsg_C2S_CallInfoReq : GameMsgBase
    {
        public GameMsg_C2S_CallInfoReq() : base(GameMsgType.MSG_C2S_CallInfoReq)
        {
            //nothing to do
        }

    }
    public class GameMsg_S2C_CallInfoRes : GameMsgBase
    {
        public uint m_BeCalledNum;//被召唤的数量
        public uint m_DoCallNum;//我可以召唤的数量
        public bool m_State;//是否召唤过好友
        public ushort m_BeCalledMaxNum;//被召唤的最大数目
        public GameMsg_S2C_CallInfoRes() : base(GameMsgType.MSG_S2C_CallInfoRes)
        {
            //nothing to do
        }
        /// <summary>
        /// Reads two uint counters, a bool and a ushort maximum, in that order; because
        /// m_BeCalledMaxNum is a ushort, the maximum is at most 65535 even though the counters are
        /// uints.
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_BeCalledNum = DataIn.GetUInt();
            m_DoCallNum = DataIn.GetUInt();
            m_State = DataIn.GetBool();
            m_BeCalledMaxNum = DataIn.GetUShort();
            return true;
        }
    }
    
    /// <summary>
    /// Asks for role m_RoleId to become a star friend; only the uint ID is sent.
    /// </summary>
    public class GameMsg_C2S_BecomeStarFriend : GameMsgBase
    {
        public uint m_RoleId = 0;
        public GameMsg_C2S_BecomeStarFriend() : base(GameMsgType.MSG_C2S_BecomeStarFriend) { }
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_RoleId);
            return true;
        }
    }

    /// <summary>
    /// The reply carries the role ID first and the error byte second, the reverse of the order used
    /// by GameMsg_S2C_AcceptStarFriend.
    /// </summary>
    public class GameMsg_S2C_BecomeStarFriend : GameMsgBase
    {
        public uint m_RoleId = 0;
        public SetStarFlagError m_Error;
        public GameMsg_S2C_BecomeStarFriend() : base(GameMsgType.MSG_S2C_BecomeStarFriend) { }
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_RoleId = DataIn.GetUInt();
            m_Error = (SetStarFlagError)DataIn.GetByte();
            return true;
        }
    }

    /// <summary>
    /// Notification naming a role for a star-friend request, decoded as a single uint.
    /// </summary>
    public class GameMsg_S2C_BecomeStarNotifyFriend : GameMsgBase
    {
        public uint m_RoleId = 0;
        public GameMsg_S2C_BecomeStarNotifyFriend() : base(GameMsgType.MSG_S2C_BecomeStarNotifyFriend) { }
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_RoleId = DataIn.GetUInt();
            return true;
        }
    }


    /// <summary>
    /// Answers a star-friend request by sending the target role ID and then the agree flag as a
    /// bool.
    /// </summary>
    public class GameMsg_C2S_AcceptStarFriend : GameMsgBase
    {
        public uint m_RoleId = 0;
        public bool m_IsAgreed = false;
        public GameMsg_C2S_AcceptStarFriend() : base(GameMsgType.MSG_C2S_AcceptStarFriend) { }
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_RoleId);
            DataOut.PutBool(m_IsAgreed);
            return true;
        }
    }

    /// <summary>
    /// Decodes the error byte, the role ID and the agree flag, in that order.
    /// </summary>
    public class GameMsg_S2C_AcceptStarFriend : GameMsgBase
    {
        public AcceptStarFlagError m_Error;
        public uint m_RoleId = 0;
        public bool m_IsAgreed = false;
        public GameMsg_S2C_AcceptStarFriend() : base(GameMsgType.MSG_S2C_AcceptStarFriend) { }
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_Error = (AcceptStarFlagError)DataIn.GetByte();
            m_RoleId = DataIn.GetUInt();
            m_IsAgreed = DataIn.GetBool();
            return true;
        }
    }

    public class GameMsg_S2C_AcceptStarNotifyFriend : GameMsgBase
    {
        public uint m_RoleId = 0;
        public bool m_IsAgreed = false;
        public GameMsg_S2C_AcceptStarNotifyFriend() : base(GameMsgType.MSG_S2C_AcceptStarNotifyFriend) { }
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_RoleId = DataIn.GetUInt();
            m_IsAgreed = DataIn.GetBool();
            return true;
        }
    }

    /// <summary>
    /// Sends the invite type as one byte, then the ID count as a ushort, then every ID; m_RoleIds
    /// has no default and must be assigned before encoding.
    /// </summary>
    public class GameMsg_C2S_InviteStarFriend : GameMsgBase
    {
        public StarFriendInviteType m_InviteType;
        public List<uint> m_RoleIds;
        public GameMsg_C2S_InviteStarFriend() : base(GameMsgType.MSG_C2S_InviteStarFriend) { }
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            // StarFriendInviteType is narrowed to a single byte for the wire.
            DataOut.PutByte((byte)m_InviteType);
            DataOut.PutUShort((ushort)m_RoleIds.Count);
            for (int i = 0; i < m_RoleIds.Count; i++)
            {
                DataOut.PutUInt(m_RoleIds[i]);
            }
            return true;
        }
    }

    public class GameMsg_S2C_InviteStarFriend : GameMsgBase
    {
        public InviteStarError m_Error;
        public List<uint>  m_RoleIds;
        public GameMsg_S2C_InviteStarFriend() : base(GameMsgType.MSG_S2C_InviteStarFriend) { }
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_Error = (InviteStarError)DataIn.GetByte();
            ushort nInviteSize = DataIn.GetUShort();
            // The list is presized to the received count, and a count of 0 gives an empty,
            // non-null list.
            m_RoleIds = new List<uint>((int)nInviteSize);
            for (int i = 0; i < nInviteSize; ++i) {
                m_RoleIds.Add(DataIn.GetUInt());
            }
            return true;
        }
    }

    public class GameMsg_C2S_CancelStarFriend : GameMsgBase
    {
        public uint m_RoleId = 0;
        public GameMsg_C2S_CancelStarFriend() : base(GameMsgType.MSG_C2S_CancelStarFriend) { }
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_RoleId);
            return true;
        }
    }

    /// <summary>
    /// Decodes the role ID and then the error byte, cast to CancleStarError.
    /// </summary>
    public class GameMsg_S2C_CancelStarFriend : GameMsgBase
    {
        public uint m_RoleId = 0;
        public CancleStarError m_Error;
        public GameMsg_S2C_CancelStarFriend() : base(GameMsgType.MSG_S2C_CancelStarFriend) { }
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_RoleId = DataIn.GetUInt();
            m_Error = (CancleStarError)DataIn.GetByte();
            return true;
        }
    }

    public class GameMsg_C2S_StarFriendProgress : GameMsgBase
    {
        public uint m_RoleId = 0;
        public GameMsg_C2S_StarFriendProgress() : base(GameMsgType.MSG_C2S_StarFriendProgress) { }
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_RoleId);
            return true;
        }
    }

    /// <summary>
    /// Progress reply: a counted list of StarFriendProgress records followed by the role ID.
    /// </summary>
    public class GameMsg_S2C_StarFriendProgress : GameMsgBase
    {
        public List<StarFriendProgress> m_ProgressData;
        public uint m_RoleId = 0;
        public GameMsg_S2C_StarFriendProgress() : base(GameMsgType.MSG_S2C_StarFriendProgress) { }
        public override bool doDecode(NetReadBuffer DataIn)
        {
            ushort nConditionCount = DataIn.GetUShort();
            m_ProgressData = new List<StarFriendProgress>((int)nConditionCount);
            StarFriendProgress tmpData = null;
            for (int index = 0; index < nConditionCount; ++index) {
                tmpData = new StarFriendProgress();
                tmpData.doDecode(DataIn);
                m_ProgressData.Add(tmpData);
            }
            // The role ID comes after the list, so it can only be read once every progress record
            // has been consumed; with 2 records, it is read after both.
            m_RoleId = DataIn.GetUInt();
            return true;
        }
    }

    /// <summary>
    /// Star friend configuration: four uint counters (a left and a total value for each of two
    /// kinds), then a counted list of StarFriendCondition and a counted list of
    /// StarFriendDegreeCondition.
    /// </summary>
    public class GameMsg_S2C_StarFriendConfig : GameMsgBase
    {
        public uint m_LwStarLeftNum = 0;
        public uint m_LwStarTotalNum = 0;
        public uint m_LanternLeftNum = 0;
        public uint m_LanternTotalNum = 0;
        public List<StarFriendCondition> m_ConditionData;
        public List<StarFriendDegreeCondition> m_EffectData;
        public GameMsg_S2C_StarFriendConfig() : base(GameMsgType.MSG_S2C_StarFriendConfig) { }
        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_LwStarLeftNum = DataIn.GetUInt();
            m_LwStarTotalNum = DataIn.GetUInt();
            m_LanternLeftNum = DataIn.GetUInt();
            m_LanternTotalNum = DataIn.GetUInt();
            ushort nConditionCount = DataIn.GetUShort();
            m_ConditionData = new List<StarFriendCondition>((int)nConditionCount);
            StarFriendCondition tmpCondition = null;
            for (int index = 0; index < nConditionCount; ++index)
            {
                tmpCondition = new StarFriendCondition();
                tmpCondition.doDecode(DataIn);
                m_ConditionData.Add(tmpCondition);
            }     

            // nConditionCount is reused for the second list's count, because the loop above has
            // already used its first value.
            nConditionCount = DataIn.GetUShort();
            StarFriendDegreeCondition tmpDegree = null;
            m_EffectData = new List<StarFriendDegreeCondition>((int)nConditionCount);
            for (int index = 0; index < nConditionCount; ++index)
            {
                tmpDegree = new StarFriendDegreeCondition();
                tmpDegree.doDecode(DataIn);
                m_EffectData.Add(tmpDegree);
            }  
            return true;
        }
    }
}
