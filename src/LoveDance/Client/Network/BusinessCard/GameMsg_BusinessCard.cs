/*
 * Business card (name card) configuration, unlock state and equipping. Config entries come from
 * the server as an array of BusinessCardBaseConfig, or from a '|'-separated string through Parse.
 * Both paths hand the combined icon field to ParseIcon, which splits it into icon and prefab
 * names. The client requests unlock info, unlocks or equips a card and decodes the matching
 * replies. The equipped set arrives as one uint per card type in BusinessCardEquip.
 */
using System.Collections.Generic;
using System;

//新的前缀
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.BusinessCard
{
    /// <summary>
    /// 基础配表
    /// </summary>
    public class BusinessCardBaseConfig : IDoDecode
    {
        public UInt32                       m_nID;                  //ID
        public string                       m_nName;                //名字
        public EBusinessCardType            m_nType;                //卡片类型
        public UInt16                       m_nRateLevel;           //评级：R:1, SR:2, SSR:3
        /// <summary>
        /// Filled only by ParseIcon from the second comma-separated part of the icon field.
        /// </summary>
        public string                       m_MyPrefabName;
        public string                       m_OtherPrefabName;
        public string                       m_IconName;      //icon
        public UInt16                       m_nPriority;            //优先级
        public UInt32                       m_nAging;               //是否有时效 1表示永久
        public EBusinessCardConditionType   m_nCondition;           //解锁条件
        public string                       m_nValue;               //解锁值

        public BusinessCardBaseConfig()
        {
            
        }

        /// <summary>
        /// Picks the prefab for the local player when isMy is true, otherwise the prefab used to
        /// show another player's card.
        /// </summary>
        public string GetPrefabName(bool isMy)
        {
            return isMy ? m_MyPrefabName : m_OtherPrefabName;
        }

        /// <summary>
        /// Layout: id, name, type as a ushort, rate level, combined icon string, priority, aging,
        /// condition as a ushort, then the condition value string. A null buffer leaves every field
        /// as it was.
        /// </summary>
        public void doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                m_nID = DataIn.GetUInt();
                m_nName = DataIn.GetPerfixString();
                m_nType = (EBusinessCardType)DataIn.GetUShort();
                m_nRateLevel = DataIn.GetUShort();
                // The icon field carries icon and prefab names joined by commas, so it is split
                // here rather than stored whole.
                ParseIcon(DataIn.GetPerfixString());
                m_nPriority = DataIn.GetUShort();
                m_nAging = DataIn.GetUInt();
                m_nCondition = (EBusinessCardConditionType)DataIn.GetUShort();
                m_nValue = DataIn.GetPerfixString();
            }
        }

        /// <summary>
        /// Fields are read in the order id, type, icon field and name, and parsing stops at the
        /// first missing field, leaving later fields unchanged. For example, "12|2|ic,my,ot|Star"
        /// gives id 12, type 2, icon "ic", my prefab "my", other prefab "ot" and name "Star".
        /// </summary>
        public void Parse(string str)
        {
            if (string.IsNullOrEmpty(str))
                return;
            string[] strs = str.Split('|');
            if (strs.Length < 1)
                return;
            // TryParse sets the field to 0 when the text is not a valid number.
            UInt32.TryParse(strs[0], out m_nID);
            if (strs.Length < 2)
                return;
            UInt16 val = 0;
            UInt16.TryParse(strs[1], out val);
            m_nType = (EBusinessCardType)val;
            if (strs.Length < 3)
                return;
            ParseIcon(strs[2]);
            if (strs.Length < 4)
                return;
            m_nName = strs[3];
        }

        /// <summary>
        /// Splits by commas into icon name, own prefab and other prefab. Missing trailing parts
        /// keep their previous values, and null or empty input changes nothing.
        /// </summary>
        private void ParseIcon(string str)
        {
            if (string.IsNullOrEmpty(str))
                return;
            string[] strs = str.Split(',');
            if (strs.Length < 1)
                return;
            m_IconName = strs[0];
            if (strs.Length < 2)
                return;
            m_MyPrefabName = strs[1];
            if (strs.Length < 3)
                return;
            m_OtherPrefabName = strs[2];
        }
    }

    /// <summary>
    /// 解锁名片数据
    /// </summary>
    public class BuinessCardUnlockInfo : IDoDecode
    {
        public UInt32 m_nID; //解锁名片类型
        public UInt32 m_nUnLockTime; //解锁名片时间

        public BuinessCardUnlockInfo()
        {
            
        }

        public void doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                m_nID = DataIn.GetUInt();
                m_nUnLockTime = DataIn.GetUInt();
            }
        }
    }

    /// <summary>
    /// A dictionary from card type to equipped card id. doDecode fills it with Add, so decoding
    /// twice into the same instance throws on the repeated keys.
    /// </summary>
    public class BusinessCardEquip : Dictionary<EBusinessCardType, UInt32>, IDoDecode
    {
        public BusinessCardEquip()
        {

        }

        public void doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                // The wire order is fixed at Background, Effect, Decoration, one uint each.
                Add(EBusinessCardType.Background, DataIn.GetUInt());
                Add(EBusinessCardType.Effect, DataIn.GetUInt());
                Add(EBusinessCardType.Decoration, DataIn.GetUInt());
            }
        }
    }

    public class GameMsg_S2C_BusinessCardConfig : GameMsgBase
    {
        public BusinessCardBaseConfig[] m_Configs; //名片配置
        public GameMsg_S2C_BusinessCardConfig() : base((int)GameMsgType.MSG_S2C_BusinessCardConfig) 
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                // GetArray builds the config array, with each element decoding itself through
                // IDoDecode.
                m_Configs = DataIn.GetArray<BusinessCardBaseConfig>();
                return true;
            }
            return false;
        }
    }

    public class GameMsg_C2S_ActiveUnLockBuinessCard : GameMsgBase
    {
        public uint m_nCardID; //解锁名片ID
        public GameMsg_C2S_ActiveUnLockBuinessCard() : base((int)GameMsgType.MSG_C2S_BusinessCardUnlockCard) 
        {

        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            if (DataOut != null)
            {
                DataOut.PutUInt(m_nCardID);
                return true;
            }
            return false;
        }
    }

    public class GameMsg_S2C_BusinessCardActiveUnLock : GameMsgBase
    {
        public uint m_nCardID;      //名片ID
        public EBusinessCardUnlockRes m_nError;   //错误原因

        public GameMsg_S2C_BusinessCardActiveUnLock() : base((int)GameMsgType.MSG_S2C_BusinessCardUnlockCard)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                m_nCardID = DataIn.GetUInt();
                m_nError = (EBusinessCardUnlockRes)DataIn.GetByte();
                return true;
            }
            return false;
        }
    }
    
    public class GameMsg_C2S_RequireBuinessCardInfo : GameMsgBase
    {
        public GameMsg_C2S_RequireBuinessCardInfo() : base((int)GameMsgType.MSG_C2S_BusinessCardRequireCardInfo) 
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            if (DataOut != null)
            {
                return true;
            }
            return false;
        }
    }

    public class GameMsg_S2C_BusinessCardRequireInfo : GameMsgBase
    {
        public BuinessCardUnlockInfo[] m_UnLockIndex; //解锁的名片列表
        public BusinessCardEquip m_CurEquip; //佩戴的名片类型
        public GameMsg_S2C_BusinessCardRequireInfo() : base((int)GameMsgType.MSG_S2C_BusinessCardRequireCardInfo)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                m_UnLockIndex = DataIn.GetArray<BuinessCardUnlockInfo>();
                // A new BusinessCardEquip is created on each decode, so Add never meets keys left
                // from an earlier message.
                m_CurEquip = new BusinessCardEquip();
                m_CurEquip.doDecode(DataIn);
                return true;
            }
            return false;
        }
    }

    public class GameMsg_C2S_EquipBusinessCard : GameMsgBase
    {
        public uint m_nCardID; //装备名片类型
        /// <summary>
        /// Defaults to Max until the caller sets the slot being equipped.
        /// </summary>
        public EBusinessCardType m_CardType = EBusinessCardType.Max;

        public GameMsg_C2S_EquipBusinessCard() : base((int)GameMsgType.MSG_C2S_BusinessCardEquip) 
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            if (DataOut != null)
            {
                DataOut.PutUInt(m_nCardID);
                // The card type is sent as a single byte after the card id.
                DataOut.PutByte((byte)m_CardType);
                return true;
            }
            return false;
        }
    }

    public class GameMsg_S2C_BusinessCardEquip : GameMsgBase
    {
        public uint m_nCardID;      //裝備成功的名片ID
        public EBusinessCardEquipRes  m_nError; //错误原因
        public EBusinessCardType m_CardType = EBusinessCardType.Max;

        public GameMsg_S2C_BusinessCardEquip() : base((int)GameMsgType.MSG_S2C_BusinessCardEquip) 
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                m_nCardID = DataIn.GetUInt();
                m_nError = (EBusinessCardEquipRes)DataIn.GetByte();
                // The error byte is read before the card type, which is also one byte.
                m_CardType = (EBusinessCardType)DataIn.GetByte();
                return true;
            }
            return false;
        }
    }
}
