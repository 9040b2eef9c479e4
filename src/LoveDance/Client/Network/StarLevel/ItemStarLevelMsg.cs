/*
 * Defines the messages for item fusion and star-level changes: requests for fusion, star up and
 * star down, their replies, and a reply listing every item's star info. Requests write their own
 * fields and then return whatever the base doEncode returns. Replies return false when handed a
 * null buffer and otherwise read fields in a fixed order. The all-info reply builds a new list on
 * every decode, with each entry read as item id, fusion count and star level.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Network.StarLevel
{
    public class ItemStarLevelInfo
    {
        public uint m_ItemID;
        public uint m_FusionCount;
        public byte m_StarLevel;

        /// <summary>
        /// Called once per entry by GameMsg_S2C_GetAllStarLevelInfo. It reads two uints and then
        /// one byte, so every entry has the same layout.
        /// </summary>
        public void DoDecode(NetReadBuffer DataIn)
        {
            m_ItemID = DataIn.GetUInt();
            m_FusionCount = DataIn.GetUInt();
            m_StarLevel = DataIn.GetByte();
        }
    }

    /// <summary>
    /// C>S 请求合成道具
    /// </summary>
	public class GameMsg_C2S_RequestFusion : GameMsgBase
    {
        public uint m_ItemId;
        public uint m_CostCount;

        public GameMsg_C2S_RequestFusion() : base(GameMsgType.MSG_C2S_RequestFusion)
		{
		}

        /// <summary>
        /// Writes the item id, then the cost count. The base call's return value becomes this
        /// method's result, and anything the base writes comes after these fields.
        /// </summary>
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_ItemId);
            DataOut.PutUInt(m_CostCount);

            return base.doEncode(DataOut);
        }
    }

    /// <summary>
    /// S>C 请求合成道具返回
    /// </summary>
    public class GameMsg_S2C_RequestFusionRes : GameMsgBase
    {
        public byte m_ErrorType;
        public uint m_ItemId;
        public uint m_CurCost;

        public GameMsg_S2C_RequestFusionRes() : base(GameMsgType.MSG_S2C_RequestFusionRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // A null buffer makes the decode fail with false instead of being read.
            if (DataIn == null)
                return false;

            // The error type comes first; the item id and current cost are read whatever its
            // value.
            m_ErrorType = DataIn.GetByte();
            m_ItemId = DataIn.GetUInt();
            m_CurCost = DataIn.GetUInt();
            return true;
        }
    }

    /// <summary>
    /// C>S 请求道具升星
    /// </summary>
    public class GameMsg_C2S_RequestStarLevelUp : GameMsgBase
    {
        public uint m_ItemId;

        public GameMsg_C2S_RequestStarLevelUp() : base(GameMsgType.MSG_C2S_RequestStarLevelUp)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_ItemId);

            return base.doEncode(DataOut);
        }
    }

    /// <summary>
    /// S>C 请求道具升星返回
    /// </summary>
    public class GameMsg_S2C_RequestStarLevelUpRes : GameMsgBase
    {
        public byte m_ErrorType;
        public uint m_ItemId;
        public byte m_CurStar;
        public byte m_StarUpResult;

        public GameMsg_S2C_RequestStarLevelUpRes() : base(GameMsgType.MSG_S2C_RequestStarLevelUpRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn == null)
                return false;

            // All four fields are read unconditionally, including the result byte that follows the
            // current star.
            m_ErrorType = DataIn.GetByte();
            m_ItemId = DataIn.GetUInt();
            m_CurStar = DataIn.GetByte();
            m_StarUpResult = DataIn.GetByte();
            return true;
        }
    }

    /// <summary>
    /// S>C 所有道具星级信息
    /// </summary>
    public class GameMsg_S2C_GetAllStarLevelInfo : GameMsgBase
    {
        public List<ItemStarLevelInfo> m_LevelInfoList;

        public GameMsg_S2C_GetAllStarLevelInfo() : base(GameMsgType.MSG_S2C_GetAllStarLevelInfo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn == null)
                return false;

            // A fresh list replaces any earlier one on each decode, so a reused message never
            // mixes old entries. A zero count gives an empty, non-null list.
            m_LevelInfoList = new List<ItemStarLevelInfo>();
            ItemStarLevelInfo temp = null;
            var listCount = DataIn.GetUShort();
            for (int i = 0; i < listCount; i++)
            {
                temp = new ItemStarLevelInfo();
                temp.DoDecode(DataIn);
                m_LevelInfoList.Add(temp);
            }

            return true;
        }
    }

    /// <summary>
    /// C>S 请求道具降星
    /// </summary>
    public class GameMsg_C2S_RequestStarLevelDown : GameMsgBase
    {
        public uint m_ItemId;

        public GameMsg_C2S_RequestStarLevelDown() : base(GameMsgType.MSG_C2S_RequestStarLevelDown)
        {
        }

        /// <summary>
        /// Same body as the star-up request: only the item id, followed by whatever the base
        /// writes.
        /// </summary>
        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutUInt(m_ItemId);

            return base.doEncode(DataOut);
        }
    }

    /// <summary>
    /// S>C 请求道具降星返回
    /// </summary>
    public class GameMsg_S2C_RequestStarLevelDownRes : GameMsgBase
    {
        public byte m_ErrorType;
        public uint m_ItemId;
        public byte m_CurStar;

        public GameMsg_S2C_RequestStarLevelDownRes() : base(GameMsgType.MSG_S2C_RequestStarLevelDownRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn == null)
                return false;

            // Same layout as the star-up reply, minus its trailing result byte.
            m_ErrorType = DataIn.GetByte();
            m_ItemId = DataIn.GetUInt();
            m_CurStar = DataIn.GetByte();
            return true;
        }
    }
}
