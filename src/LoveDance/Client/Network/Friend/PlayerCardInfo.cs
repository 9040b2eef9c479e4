/*
 * Plain data holder for a player's card: identity, level, money, line, room, dance group, couple,
 * medal, charm and fashion values, plus lists of equipment, desired items, sale flags and medals.
 * It has no decoding of its own. The lists are created with the object and start empty, and
 * m_BusinessCardEquip starts null.
 */
using System.Collections.Generic;
using LoveDance.Client.Network.BusinessCard;
using LoveDance.Client.Network.Medal;

namespace LoveDance.Client.Network.Friend
{
    public class PlayerCardInfo
    {
        public PlayerCardInfo()
        {
        }

        public uint m_nRoleID;
        public string m_strName;
        public byte m_nSex;
        public byte m_bSkin;
        public ushort m_nLev;
        public uint m_nExp;
        public string m_strBirthDay;
        public byte m_nConstellation;
        public string m_strSign;
        public uint m_nRenQi;
        public byte m_bVip;
        public byte m_nVipLev;
        public uint m_nMoney;
        public int m_nLineId;
        public string m_strLineName;
        public ushort m_nRoomId;
        public byte m_nState;
        public uint m_nDanceGroupId;
        public string m_strDanceGroup;
        public uint m_nCoupleRoleId;
        public string m_strCoupleRoleName;
        public uint m_CouplePairID;
        public uint m_nSmallRoleId;
        /// <summary>
        /// These two are held as NetReadBuffer instances rather than decoded fields.
        /// </summary>
        public NetReadBuffer m_ItemPacket;
        public NetReadBuffer m_GenePacket;
        public uint m_nMedalScore;
        public uint m_nCollect;
        public uint m_nBrilliant;
		public uint m_FashionValue;

		// 魅力值等级
		public byte m_CharmLv;
		// 魅力值
		public int m_CharmValue;
        // 装备ID列表
        public List<uint> m_ListEquip = new List<uint>();
        // 道具ID列表
        public List<uint> m_ListDesire = new List<uint>();
        // 是否被摆摊的列表(0不摆摊， 1摆摊)
        public List<bool> m_listIsOnSell = new List<bool>();

        //获得的勋章信息
        public List<MedalInfoCardKeys> m_listActiveMedals = new List<MedalInfoCardKeys>();
        //显示的勋章信息
        public List<MedalInfoCardKeys> m_listShowMedals = new List<MedalInfoCardKeys>();
        // 展示的名片装备信息
        public BusinessCardEquip m_BusinessCardEquip;
    }
}
