/*
 * Defines the Diamond League static table rows: team votes, personal and team rewards, per-stage
 * schedule entries, season time spans, rank ranges per stage, and the challenge limit. Each row's
 * Load reads its columns in one fixed order from an XQFileStream, and the Type and Key properties
 * give the outer and inner key types of the matching dictionaries in DiamondLeagueDataMgr.
 * DiamondLeagueDataMgr.GetSeasonTime walks the season times and the schedule rows, reading their
 * entry, start and end times, and fills a DiamondTimeInfo. Reward rows keep separate male and
 * female item arrays, which are read from adjacent columns.
 */
using System;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;
using System.Collections.Generic;


namespace LoveDance.Client.Data.DiamondLeague
{
    #region CDiamondVoteInfo --- 钻石联赛投票信息, 投票对象是队伍（TeamID）
    /// <summary>
    /// 钻石联赛投票信息, 投票对象是队伍（TeamID）
    /// </summary>
    public class CDiamondVoteInfo : IStaticDataBase<ushort, ushort>, IXQFileLoadable
    {
        /// <summary>
        /// Season is the outer key and Period the inner key, so a vote row is found by season first
        /// and then period; the byte Period widens to ushort without change.
        /// </summary>
        public ushort Type { get { return Season; } }
        public ushort Key { get { return Period; } }

        /// <summary>
        /// 赛季
        /// </summary>
        public ushort Season { get; private set; }

        /// <summary>
        /// 期次
        /// </summary>
        public byte Period { get; private set; }

        /// <summary>
        /// 投票所需道具花费
        /// </summary>
        public CItemReward[] VoteItemCosts { get; private set; }

        /// <summary>
        /// 投票所需货币花费
        /// </summary>
        public List<CRewardMoneyElem> VoteMoneyCosts{ get; private set; }

        /// <summary>
        /// 投票者的奖励道具， 男 or female
        /// </summary>
        Dictionary<Sex_Type, CItemReward[]> mVoteRewards = new Dictionary<Sex_Type, CItemReward[]>(2);

        /// <summary>
        /// 投中奖励道具， 男 or female
        /// </summary>
        Dictionary<Sex_Type, CItemReward[]> mLuckyRewards = new Dictionary<Sex_Type, CItemReward[]>(2);

        /// <summary>
        /// 数据是否有效
        /// </summary>
        public bool IsDataValid
        {
            // Only the season is checked, so a row with Period 0 still counts as valid.
            get { return Season > 0; }
        }

        /// <summary>
        /// 从路径加载数据
        /// </summary>
        public bool Load(XQFileStream file)
        {
            // A null stream returns false and leaves every field as it was.
            if (file != null)
            {
                // Columns are read strictly in sequence, so this order must match the table
                // layout; swapping two reads shifts every later column.
                Season = file.ReadUShort();
                Period = file.ReadByte();
                // Item costs and reward columns are parsed with '|' and ',' as the two separators,
                // while money costs use '|' alone.
                VoteItemCosts = CItemReward.CreateRewardArray(file.ReadString(), '|', ',');
                VoteMoneyCosts = CRewardMoneyElem.CreateRewardList(file.ReadString(), '|');
                // 不使用变量存储, 方便修改表格
                mVoteRewards[Sex_Type.MALE] = CItemReward.CreateRewardArray(file.ReadString(), '|', ',');
                mVoteRewards[Sex_Type.FEMALE] = CItemReward.CreateRewardArray(file.ReadString(), '|', ',');
                // Lucky rewards follow both vote reward columns, and each pair is read male first,
                // then female.
                mLuckyRewards[Sex_Type.MALE] = CItemReward.CreateRewardArray(file.ReadString(), '|', ',');
                mLuckyRewards[Sex_Type.FEMALE] = CItemReward.CreateRewardArray(file.ReadString(), '|', ',');
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据性别获取投票者奖励
        /// </summary>
        public CItemReward[] GetVoteRewards(Sex_Type sexType)
        {
            // After a successful Load only the MALE and FEMALE keys are filled in both reward
            // dictionaries.
            return StaticDataMgrHelper.GetValue(mVoteRewards, sexType);
        }

        /// <summary>
        /// 根据性别获取投中奖励
        /// </summary>
        public CItemReward[] GetLuckyRewards(Sex_Type sexType)
        {
            return StaticDataMgrHelper.GetValue(mLuckyRewards, sexType);
        }
    }
    #endregion

    #region CDiamondPersonReward --- 钻石联赛奖励信息（个人奖励，区别于列表奖励）
    /// <summary>
    /// 钻石联赛奖励信息（个人奖励，区别于列表奖励）
    /// </summary>
    public class CDiamondPersonReward : IStaticDataBase<int, ushort>, IXQFileLoadable
    {
        /// <summary>
        /// Packs season into the high bits and the byte Period into the low 8 bits, for example
        /// season 3 and period 2 give 3 × 256 + 2 = 770. DiamondLeagueDataMgr.GetPersonReward
        /// builds the same value from season and period to find a rank dictionary.
        /// </summary>
        public int Type { get { return mSeason << 8 | Period; } }
        public ushort Key { get { return mRank; } }
        ushort mSeason;
        ushort mRank;

        /// <summary>
        /// 期次
        /// </summary>
        public byte Period { get; private set; }

        /// <summary>
        /// 麻币
        /// </summary>
        public uint MBCoin { get; private set; }

        /// <summary>
        /// 游戏币
        /// </summary>
        public uint Money { get; private set; }

        /// <summary>
        /// 所获积分
        /// </summary>
        public uint Score { get; private set; }

        Dictionary<Sex_Type, CItemReward[]> mRewards = new Dictionary<Sex_Type, CItemReward[]>(2);

        /// <summary>
        /// 数据是否有效
        /// </summary>
        public bool IsDataValid
        {
            get
            {
                // A personal reward row needs season, period and rank all above zero.
                return (mSeason > 0 && Period > 0 && mRank > 0);
            }
        }

        /// <summary>
        /// 从路径加载数据
        /// </summary>
        public bool Load(XQFileStream file)
        {
            if (file != null)
            {
                mSeason = file.ReadUShort();
                Period = file.ReadByte();
                mRank = file.ReadUShort();
                MBCoin = file.ReadUInt();
                Money = file.ReadUInt();
                Score = file.ReadUInt();
                // The condition and note columns are read and dropped so that the following reads
                // stay on the reward columns.
                file.ReadString(); // 条件
                file.ReadString(); // 备注

                // 不使用变量存储, 方便修改表格
                mRewards[Sex_Type.MALE] = CItemReward.CreateRewardArray(file.ReadString(), '|', ',');
                mRewards[Sex_Type.FEMALE] = CItemReward.CreateRewardArray(file.ReadString(), '|', ',');
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据性别获取奖励
        /// </summary>
        public CItemReward[] GetRewards(Sex_Type sexType)
        {
            return StaticDataMgrHelper.GetValue(mRewards, sexType);
        }
    }
    #endregion

    #region CDiamondDanceReward --- 钻石联赛奖励信息（团体奖励）
    /// <summary>
    /// 钻石联赛奖励信息（团体奖励）
    /// </summary>
    public class CDiamondDanceReward : IStaticDataBase<ushort, ushort>, IXQFileLoadable
    {
        /// <summary>
        /// Team rewards are keyed by season alone, then by rank, with no period.
        /// </summary>
        public ushort Type { get { return mSeason; } }
        public ushort Key { get { return mRank; } }
        ushort mSeason;
        public ushort mRank;

        /// <summary>
        /// 麻币
        /// </summary>
        public uint MBCoin { get; private set; }

        /// <summary>
        /// 游戏币
        /// </summary>
        public uint Money { get; private set; }

        Dictionary<Sex_Type, CItemReward[]> mRewards = new Dictionary<Sex_Type, CItemReward[]>(2);

        /// <summary>
        /// 数据是否有效
        /// </summary>
        public bool IsDataValid
        {
            get
            {
                return (mSeason > 0 && mRank > 0);
            }
        }

        /// <summary>
        /// 从路径加载数据
        /// </summary>
        public bool Load(XQFileStream file)
        {
            if (file != null)
            {
                mSeason = file.ReadUShort();
                mRank = file.ReadUShort();
                MBCoin = file.ReadUInt();
                Money = file.ReadUInt();
                file.ReadString(); // 条件
                file.ReadString(); // 备注

                // 不使用变量存储, 方便修改表格
                mRewards[Sex_Type.MALE] = CItemReward.CreateRewardArray(file.ReadString(), '|', ',');
                mRewards[Sex_Type.FEMALE] = CItemReward.CreateRewardArray(file.ReadString(), '|', ',');
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据性别获取奖励
        /// </summary>
        public CItemReward[] GetRewards(Sex_Type sexType)
        {
            return StaticDataMgrHelper.GetValue(mRewards, sexType);
        }
    }
    #endregion

    #region CDiamondLeagueInfo --- 钻石联赛信息
    /// <summary>
    /// 钻石联赛信息
    /// </summary>
    public class CDiamondLeagueInfo : IStaticDataBase<ushort, int>, IXQFileLoadable
    {
        public ushort Type { get { return mSeason; } }
        /// <summary>
        /// Packs Period into the high bits and the stage byte into the low 8 bits, for example
        /// period 2 and stage 3 give 2 × 256 + 3 = 515. DiamondLeagueDataMgr.GetSeasonTime iterates
        /// this inner dictionary's values and switches on Stage.
        /// </summary>
        public int Key { get { return Period << 8 | mStage; } }
        public ushort mSeason;  // 赛季
        byte mStage;

        /// <summary>
        /// 期次
        /// </summary>
        public byte Period { get; private set; }

        /// <summary>
        /// 阶段
        /// </summary>
        public MatchStage Stage { get { return (MatchStage)mStage; } }

        /// <summary>
        /// 入场时间
        /// </summary>
        public DateTime EntryTime;

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime;

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime;

        /// <summary>
        /// 比赛歌曲
        /// </summary>
        public uint MusicID { get; private set; }

        /// <summary>
        /// 比赛歌曲模式
        /// </summary>
        public SongMode SongMode { get; private set; }

        /// <summary>
        /// 比赛歌曲难度
        /// </summary>
        public SongLevel SongLevel { get; private set; }

        /// <summary>
        /// sceneId
        /// </summary>
        public int SceneId { get; private set; }

        /// <summary>
        /// 数据是否有效
        /// </summary>
        public bool IsDataValid
        {
            // Season, period and the stage byte must all be above zero.
            get { return (mSeason > 0 && Period > 0 && mStage > 0); }
        }

        /// <summary>
        /// 从路径加载数据
        /// </summary>
        public bool Load(XQFileStream file)
        {
            if (file != null)
            {
                mSeason = file.ReadUShort();
                Period = file.ReadByte();
                mStage = file.ReadByte();
                // DateTime.TryParse sets the field to DateTime.MinValue when the text does not
                // parse, and Load still returns true, so a bad time cell silently becomes the
                // minimum date.
                DateTime.TryParse(file.ReadString(), out EntryTime);
                DateTime.TryParse(file.ReadString(), out StartTime);
                DateTime.TryParse(file.ReadString(), out EndTime);
                MusicID = file.ReadUInt();
                // Mode and level are single bytes cast straight to their enums, so a byte value
                // with no named member is kept as is.
                SongMode = (SongMode)file.ReadByte();
                SongLevel = (SongLevel)file.ReadByte();
                SceneId = file.ReadInt();
                file.ReadString(); // 备注
                return true;
            }
            return false;
        }
    }
    #endregion

    #region DiamondSeasonTime --- 钻石联赛赛季时间信息
    /// <summary>
    /// 钻石联赛赛季时间信息
    /// </summary>
    public class DiamondSeasonTime : IStaticDataBase<ushort>, IXQFileLoadable
    {
        /// <summary>
        /// Season times are stored in one flat dictionary keyed by season, with no second level.
        /// </summary>
        public ushort Key { get { return Season; } }
        /// <summary>
        /// 赛季
        /// </summary>
        public ushort Season { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime StartTime;

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime EndTime;

        /// <summary>
        /// 数据是否有效
        /// </summary>
        public bool IsDataValid
        {
            // As with the other rows, DateTime.TryParse turns unparsable start and end cells into
            // DateTime.MinValue, but only Season decides validity here.
            get { return (Season > 0); }
        }

        /// <summary>
        /// 从路径加载数据
        /// </summary>
        public bool Load(XQFileStream file)
        {
            if (file != null)
            {
                Season = file.ReadUShort();
                DateTime.TryParse(file.ReadString(), out StartTime);
                DateTime.TryParse(file.ReadString(), out EndTime);
                return true;
            }
            return false;
        }
    }
    #endregion

    #region DiamondRankRange --- 钻石联赛排行段信息
    /// <summary>
    /// 钻石联赛排行段信息
    /// </summary>
    public class DiamondRankRange : IStaticDataBase<MatchStage>, IXQFileLoadable
    {
        MatchStage mStage;
        public MatchStage Key { get { return mStage; } }

        /// <summary>
        /// 排行段
        /// </summary>
        public uint Rank;

        /// <summary>
        /// 数据是否有效
        /// </summary>
        public bool IsDataValid
        {
            // Validity is judged on the stage's byte value, so stage 0 is rejected.
            get { return (byte)mStage > 0; }
        }

        /// <summary>
        /// 从路径加载数据
        /// </summary>
        public bool Load(XQFileStream file)
        {
            if (file != null)
            {
                // The stage column is read as a ushort and cut to its low 8 bits before the enum
                // cast, so 258 would become stage 2.
                mStage = (MatchStage)(byte)file.ReadUShort();
                // The rank is stored as a uint but read as a ushort, so it is limited to 0 to
                // 65535.
                Rank = file.ReadUShort();
                return true;
            }
            return false;
        }
    }
    #endregion

    #region DiamondChallengeCount --- 钻石联赛
    /// <summary>
    /// 钻石联赛
    /// </summary>
    public class DiamondChallengeCount : IStaticDataBase, IXQFileLoadable
    {
        /// <summary>
        /// 个人所能挑战的最大次数
        /// </summary>
        public int Count { get; private set; }

        /// <summary>
        /// Every row reports ID 1. DiamondLeagueDataMgr keeps these rows in a list and reads Count
        /// only from the first element, using 0 when the list is empty.
        /// </summary>
        public uint ID { get { return 1; } }

        /// <summary>
        /// 从路径加载数据
        /// </summary>
        public bool Load(XQFileStream file)
        {
            if (file != null)
            {
                // The limit comes from a ushort column, so it ranges from 0 to 65535.
                Count = file.ReadUShort();
                return true;
            }
            return false;
        }
    }
    #endregion

    #region DiamondTimeInfo --- 钻石联赛时间信息
    /// <summary>
    /// 钻石联赛时间信息
    /// </summary>
    public class DiamondTimeInfo
    {
        /// <summary>
        /// Empty is one shared static instance with public setters and a mutable TimeList, so any
        /// change made through it is seen by every holder of that reference.
        /// </summary>
        public static DiamondTimeInfo Empty = new DiamondTimeInfo();

        /// <summary>
        /// 赛季
        /// </summary>
        public ushort Season { get; set; }

        /// <summary>
        /// 期次
        /// </summary>
        public byte Period { get; set; }

        /// <summary>
        /// Stage
        /// </summary>
        public MatchStage Stage { get; set; }

        /// <summary>
        /// 赛程
        /// </summary>
        public Schedule Schedule { get; set; }

        /// <summary>
        /// 总共次数
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// 时间（赛程时间表）
        /// </summary>
        public List<DateTime> TimeList = new List<DateTime>();
    }
    #endregion
}
