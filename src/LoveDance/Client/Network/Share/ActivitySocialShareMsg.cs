/*
 * Defines the social-share messages exchanged with the server. Outgoing messages write their
 * fields into a NetWriteBuffer in doEncode, and incoming ones read theirs from a NetReadBuffer in
 * doDecode, in a fixed order that has to match the other side. Each incoming type has a static
 * CreateMsg factory that returns a fresh instance. GameMsg_C2S_ActivitySocialShare carries a
 * polymorphic payload: after its UI flag byte, the bytes that follow depend on whether a mall
 * payload, a studio payload or none is assigned.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.Share
{
    /// <summary>
    /// Payload base whose doEncode writes nothing, so a bare instance adds no bytes after the UI
    /// flag.
    /// </summary>
    public class CActivitySocialShareDataBase
    {
        public virtual void doEncode(NetWriteBuffer DataOut)
        {
        }
    }

    public class ActivityMallShareData : CActivitySocialShareDataBase
    {
        public List<uint> m_ListFittingCloth = new List<uint>();

        public override void doEncode(NetWriteBuffer DataOut)
        {
            // The count is sent as a 16-bit prefix, and the cast keeps only its low 16 bits. For
            // example, 70000 entries announce 4464, while the loop below still writes all 70000
            // ids.
            ushort ClothCount = (ushort)m_ListFittingCloth.Count;
            DataOut.PutUShort(ClothCount);

            for (int index = 0; index < m_ListFittingCloth.Count; ++index)
            {
                DataOut.PutUInt(m_ListFittingCloth[index]);
            }
        }
    }

    public class ActivityStudioShareData : CActivitySocialShareDataBase
    {
        public int m_PlayerConut;

        public override void doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutInt(m_PlayerConut);
        }
    }


    public class GameMsg_C2S_SocialShare : GameMsgBase
    {
        public GameMsg_C2S_SocialShare()
            : base(GameMsgType.MSG_C2S_SocialShare)
        {
        }

        /// <summary>
        /// Writes no fields; this request carries nothing beyond its message type.
        /// </summary>
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            return true;
        }
    }

    public class GameMsg_S2C_SocialShare : GameMsgBase
    {
        public string m_strTip = string.Empty;

        public GameMsg_S2C_SocialShare()
            : base(GameMsgType.MSG_S2C_SocialShare)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_strTip = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_SocialShare();
        }
    }

    public class GameMsg_C2S_ActivitySocialShare : GameMsgBase
    {
        public byte m_nUIFlag;
        public CActivitySocialShareDataBase m_SocialData;

        public GameMsg_C2S_ActivitySocialShare()
            : base(GameMsgType.MSG_C2S_ActivitySocialShare)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nUIFlag);

            // A null payload is accepted and yields a message that holds only the UI flag byte.
            if (m_SocialData != null)
            {
                m_SocialData.doEncode(DataOut);
            }

            return true;
        }
    }

    public class GameMsg_S2C_ActivitySocialShare : GameMsgBase
    {
        public byte m_nUIFlag;
        public List<RewardItemAndMoney> m_ListStudioReward = new List<RewardItemAndMoney>();

        public GameMsg_S2C_ActivitySocialShare()
            : base(GameMsgType.MSG_S2C_ActivitySocialShare)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            m_nUIFlag = DataIn.GetByte();
            // A 16-bit count precedes the rewards, and each reward is decoded by
            // RewardItemAndMoney in turn. The list is appended to and never cleared, so decoding
            // the same instance twice would accumulate entries from both reads.
            ushort RewardCount = DataIn.GetUShort();
            for (int index = 0; index < RewardCount; ++index)
            {
                RewardItemAndMoney RewardData = new RewardItemAndMoney();
                RewardData.doDecode(DataIn);
                m_ListStudioReward.Add(RewardData);
            }

            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_ActivitySocialShare();
        }
    }

    public class GameMsg_S2C_CanSocialShareFirst : GameMsgBase
    {
        public byte m_nUIFlag;
        public bool m_bCanDoFirstShare;
        public string m_sActivityName = string.Empty;

        public GameMsg_S2C_CanSocialShareFirst()
            : base(GameMsgType.MSG_S2C_CanSocialShareFirst)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Read order is flag byte, bool, then the name string, and it must match the server's
            // write order.
            m_nUIFlag = DataIn.GetByte();
            m_bCanDoFirstShare = DataIn.GetBool();
            m_sActivityName = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_CanSocialShareFirst();
        }
    }
}
