/*
 * Defines the music ranking-list messages exchanged with the server. The client requests a page
 * with type, mode, song, page index and size, and the server replies with page entries, list
 * configuration and dates, open state, or a bare score-update notice. Entry types are read through
 * DataIn.GetList, which calls each type's doDecode. Every encode and decode returns false only
 * when the buffer is null and true otherwise.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.MusicList
{
    #region 请求音乐榜数据
    public class GameMsg_C2S_MusicList_RankingList:GameMsgBase
    {
        public MusicListRankingType m_RankingType;
        public SongMode m_RankingMode;
        public int m_SongID;
        public int m_PageIndex;
        public int m_PageSize;

        public GameMsg_C2S_MusicList_RankingList()
            :base(GameMsgType.MSG_C2S_MusicList_RankingList)
        { }

        /// <summary>
        /// Sends type and mode as one byte each, then song id, page index and page size as ints.
        /// The enums are truncated to a byte.
        /// </summary>
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            if (DataOut != null)
            {
                DataOut.PutByte((byte)this.m_RankingType);
                DataOut.PutByte((byte)this.m_RankingMode);
                DataOut.PutInt(this.m_SongID);
                DataOut.PutInt(this.m_PageIndex);
                DataOut.PutInt(this.m_PageSize);
                return true;
            }
            return false;
        }
    }
    #endregion

    #region 请求音乐榜数据 回复
    public class GameMsg_S2C_MusicList_RankingList:GameMsgBase
    {
        public MusicListRankingType m_RankingType;
        public int m_PageIndex;
        public int m_TotalShowNum;
        public int m_MyRank;
        public List<MusicListRankingInfo> m_RankingInfos;

        public GameMsg_S2C_MusicList_RankingList()
            :base(GameMsgType.MSG_S2C_MusicList_RankingList)
        { }

        /// <summary>
        /// Reads the type byte, page index, total count and the player's own rank before the entry
        /// list, so this order must match the sender.
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                this.m_RankingType = (MusicListRankingType)DataIn.GetByte();
                this.m_PageIndex = DataIn.GetInt();
                this.m_TotalShowNum = DataIn.GetInt();
                this.m_MyRank = DataIn.GetInt();
                this.m_RankingInfos = DataIn.GetList<MusicListRankingInfo>();
                return true;
            }
            return false;
        }
    }
    #endregion

    #region 获取排行榜配置和起止日期
    public class GameMsg_S2C_MusicList_Config:GameMsgBase
    {
        public List<MusicListConfig> m_Config;
        public List<MusicListReward> m_Reward;
        public bool m_IsOpen;
        /// <summary>
        /// 榜单开启时间，时分秒都是0
        /// </summary>
        public uint m_StartTime;

        /// <summary>
        /// 榜单结束时间，时分秒都是23：59：59
        /// </summary>
        public uint m_EndTime;

        public GameMsg_S2C_MusicList_Config()
            : base(GameMsgType.MSG_S2C_MusicList_Config)
        { }

        /// <summary>
        /// The open flag comes last, after both lists, so a change in either list's layout misreads
        /// it.
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                this.m_StartTime = DataIn.GetUInt();
                this.m_EndTime = DataIn.GetUInt();
                this.m_Config = DataIn.GetList<MusicListConfig>();
                this.m_Reward = DataIn.GetList<MusicListReward>();
                this.m_IsOpen = DataIn.GetBool();
                return true;
            }
            return false;
        }
    }
    #endregion

    #region 请求是否开启榜单功能
    /// <summary>
    /// Has no body; only the message type is sent.
    /// </summary>
    public class GameMsg_C2S_MusicList_QueryOpen:GameMsgBase
    {
        public GameMsg_C2S_MusicList_QueryOpen()
            : base(GameMsgType.MSG_C2S_MusicList_QueryOpen)
        { }
    }
    #endregion

    #region 服务器回应是否开启
    public class GameMsg_S2C_MusicList_QueryOpen:GameMsgBase
    {
        public bool IsOpen
        {
            get;
            set;
        }

        public GameMsg_S2C_MusicList_QueryOpen()
            : base(GameMsgType.MSG_S2C_MusicList_QueryOpen)
        { }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                this.IsOpen = DataIn.GetBool();
                return true;
            }
            return false;
        }
    }
    #endregion

    #region 服务器通知单曲最高记录上榜
    public class GameMsg_S2C_MusicList_UpdateScore:GameMsgBase
    {
        public GameMsg_S2C_MusicList_UpdateScore():base(GameMsgType.MSG_S2C_MusicList_UpdateScore)
        { }

        /// <summary>
        /// Reads no bytes, because the arrival of the message is itself the notice.
        /// </summary>
        public override bool doDecode(NetReadBuffer DataIn)
        {
            return true;
        }
    }
    #endregion

    #region 排名基础信息
    public class MusicListRankingInfo : IDoDecode
    {
        public uint mRank;
        public uint mRoleID;
        public string mRoleName;
        public Sex_Type mSex;
        public int mMusicID;
        public SongMode mMode;
        public uint mHighestScore;

        /// <summary>
        /// The role name is read with GetPerfixString. With a null buffer the fields keep their
        /// defaults.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                this.mRank = DataIn.GetUInt();
                this.mRoleID = DataIn.GetUInt();
                this.mRoleName = DataIn.GetPerfixString();
                this.mSex = (Sex_Type)DataIn.GetByte();
                this.mMusicID = DataIn.GetInt();
                this.mMode = (SongMode)DataIn.GetByte();
                this.mHighestScore = DataIn.GetUInt();
            }
        }
    }
    #endregion

    #region 排名奖励信息
    public class MusicListReward:IDoDecode
    {
        public ushort mRank;
        public SongMode mMode;
        public uint mMoney;
        public uint mBindMoney;
        public List<RewardItemElem> mRewards;
        public ushort mFromRank;
        
        /// <summary>
        /// Bind money is read before money. mFromRank is not read here, so it keeps its default of
        /// 0 unless it is assigned directly.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                this.mRank = DataIn.GetUShort();
                this.mMode = DataIn.GetEnumInt<SongMode>();
                this.mBindMoney = DataIn.GetUInt();
                this.mMoney = DataIn.GetUInt();
                this.mRewards = DataIn.GetList<RewardItemElem>();
            }
        }
    }
    #endregion

    #region 排名配置信息
    public class MusicListConfig:IDoDecode
    {
        public int mID;
        public uint mMusicId;
        public List<SongMode> mSongs;



        /// <summary>
        /// mID is not read from the buffer. The mode list reads each element with GetEnumInt
        /// through the delegate passed to GetList.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {

                this.mMusicId = DataIn.GetUInt();
                this.mSongs = DataIn.GetList<SongMode>(NetReadBuffer.GetEnumInt<SongMode>);
            }
        }
    }
    #endregion
}
