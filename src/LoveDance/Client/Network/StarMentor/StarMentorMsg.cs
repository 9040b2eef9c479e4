/*
 * Defines the data records and messages for the star mentor stage feature. Records implement
 * IDoDecode and read their fields from a NetReadBuffer. Several nest other records through
 * GetIDoDecode, GetArray, GetList and GetDictionary; for example, a rank or dance result reads an
 * embedded CInvitedPlayer between its own fields. Most decoders skip reading when handed a null
 * buffer, leaving fields at their defaults, and the three messages return false in that case.
 */
using LoveDance.Client.Common;
using System.Collections.Generic;

namespace LoveDance.Client.Network.StarMentor
{
    public class CStarMentorConfig : IDoDecode
    {
        public uint m_JewelId;
        public uint m_LastBoxOpen;
        public List<int> m_RefreshTime;

        /// <summary>
        /// Decodes immediately on construction. A null buffer leaves every field at its default, so
        /// m_RefreshTime stays null.
        /// </summary>
        public CStarMentorConfig(NetReadBuffer dataIn)
        {
            doDecode(dataIn);
        }

        public void doDecode( NetReadBuffer DataIn )
        {
            if (DataIn != null)
            {
                m_JewelId = DataIn.GetUInt();
                m_LastBoxOpen = DataIn.GetUInt();
                m_RefreshTime = DataIn.GetList(NetReadBuffer.GetInt);
            }
        }
    }

    public class CStarMentorParcloseConfig : IStarMentorStageInfo, IDoDecode
    {
        public int ParcloseID { get; private set; }
        public uint SceneID { get; private set; }
        public string StageName { get; private set; }
        public ushort MusicId { get; private set; }
        public SongMode Mode { get; private set; }
        public SongLevel Level { get; private set; }
        public string Target { get; private set; }
        public IItemBriefInfo[] Rewards { get; private set; }

        /// <summary>
        /// Expects a non-null buffer, since it reads without a guard.
        /// </summary>
        public void doDecode( NetReadBuffer DataIn )
        {
            ParcloseID = DataIn.GetInt();
            SceneID = DataIn.GetUInt();
            // Music id, mode and level each arrive as uints and are narrowed: the music id to 16
            // bits, and mode and level to a byte before the enum cast. For example, 0x105 becomes
            // mode value 5. The stage name is read between the music id and the mode.
            MusicId = (ushort)DataIn.GetUInt();
            StageName = DataIn.GetPerfixString();
            Mode = (SongMode)(byte)DataIn.GetUInt();
            Level = (SongLevel)(byte)DataIn.GetUInt();
            Rewards = DataIn.GetArray<RewardItemElem>();
            Target = DataIn.GetPerfixString();
        }
    }

    public class CInvitedPlayer : IStarMentorPlayer, IDoDecode
    {
        public uint RoleID { get; private set; }
        public Sex_Type SexType { get; private set; }
        public object RoleName { get; private set; }

        public void doDecode( NetReadBuffer DataIn )
        {
            if (DataIn != null)
            {
                // The name is read before the sex type, although the properties are declared the
                // other way round. The sex value arrives as an int, and only its low byte is kept.
                RoleID = DataIn.GetUInt();
                RoleName = DataIn.GetPerfixString();
                SexType = (Sex_Type)(byte)DataIn.GetInt();
            }
        }
    }

    public class CStarMentorRank : IDoDecode
    {
        public int m_Rank;
        public int m_InvitedCount;
        public IStarMentorPlayer m_Player;

        /// <summary>
        /// Returns 0 when no player is set, for example after decoding from a null buffer.
        /// </summary>
        public uint RoleId { get { return m_Player != null ? m_Player.RoleID : 0; } }

        public void doDecode( NetReadBuffer DataIn )
        {
            if (DataIn != null)
            {
                m_Rank = DataIn.GetInt();
                // On the wire, the embedded player sits between the rank and the invited count.
                m_Player = DataIn.GetIDoDecode<CInvitedPlayer>();
                m_InvitedCount = DataIn.GetInt();
            }
        }
    }

    public class CStarMentorMentorReward : IRankRewardInfo, IDoDecode
    {
        /// <summary>
        /// Begin is not decoded; only its public setter can change it. doDecode fills just End and
        /// the reward list.
        /// </summary>
        public int Begin { get; set; }
        public int End { get; private set; }
        public IList<object> RewardList { get; private set; }

        public void doDecode( NetReadBuffer DataIn )
        {
            if (DataIn != null)
            {
                End = DataIn.GetInt();
                RewardItem reward = DataIn.GetIDoDecode<RewardItem>();
                // Rewards are flattened into one object list: the item entries first, then a Money
                // entry and an MBCoin entry, each added only when its amount is positive. For
                // example, two items with money 100 and bind money 0 give three entries.
                List<object> rewardList = new List<object>();

                if (reward != null)
                {
                    rewardList.AddRange(reward.m_ListRewardItems.ToArray());

                    if (reward.Money > 0)
                        rewardList.Add(new NumericalInfoImpl(ItemNumerical_Type.Money, reward.Money));
                    if (reward.BindMoney > 0)
                        rewardList.Add(new NumericalInfoImpl(ItemNumerical_Type.MBCoin, reward.BindMoney));
                }

                // Assigned even when the decoded reward is null, so a non-null buffer always
                // leaves an empty list rather than null.
                RewardList = rewardList;
            }
        }
    }

    public class CStarMentorDanceResult : IDoDecode
    {
        public IStarMentorPlayer m_Player;
        public StarMentorPlayerPos m_Pos;
        public int m_Score;

        public uint RoleId { get { return m_Player != null ? m_Player.RoleID : 0; } }

        public void doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                m_Player = DataIn.GetIDoDecode<CInvitedPlayer>();
                // The position arrives as an int and is cast directly to StarMentorPlayerPos
                // without a range check.
                m_Pos = (StarMentorPlayerPos)DataIn.GetInt();
                m_Score = DataIn.GetInt();
            }
        }
    }

    public class GameMsg_C2S_SMGetParcloseBriefInfo : GameMsgBase
    {
        public GameMsg_C2S_SMGetParcloseBriefInfo()
            : base(GameMsgType.MSG_C2S_GetParcloseBriefInfo)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            // Writes no body; false only signals a missing buffer.
            if (DataOut != null)
            {
                return true;
            }

            return false;
        }
    }

    public class GameMsg_S2C_SMParcloseBriefInfoResult : GameMsgBase
    {
        public uint m_TimeFrom;
        public uint m_TimeTo;
        public Dictionary<int, bool> m_ParcloseBriefInfo;
        public int m_MentorRefreshCount;
        public Dictionary<int, int> m_CostDic;

        public GameMsg_S2C_SMParcloseBriefInfoResult()
            : base(GameMsgType.MSG_S2C_GetParcloseBriefInfoResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                m_TimeFrom = DataIn.GetUInt();
                m_TimeTo = DataIn.GetUInt();
                m_ParcloseBriefInfo = DataIn.GetDictionary(NetReadBuffer.GetInt, NetReadBuffer.GetBool);
                // The refresh count sits between the two dictionaries on the wire, so this read
                // has to stay in this position.
                m_MentorRefreshCount = DataIn.GetInt();
                m_CostDic = DataIn.GetDictionary(NetReadBuffer.GetInt, NetReadBuffer.GetInt);

                return true;
            }

            return false;
        }
    }

    public class GameMsg_C2S_SMGetParcloseDetailedInfo : GameMsgBase
    {
        public int m_nStageIndex;

        public GameMsg_C2S_SMGetParcloseDetailedInfo()
            : base(GameMsgType.MSG_C2S_GetParcloseDetailedInfo)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            if (DataOut != null)
            {
                DataOut.PutInt(m_nStageIndex);

                return true;
            }

            return false;
        }
    }
}
