/*
 * Record types for selection event data. Each implements Load for an XQFileStream and exposes an
 * ID used as a dictionary key. Time info reads a period, a theme and two date strings. VIP info
 * reads three limits. Gift info reads counts plus a list of gear pairs. Ranking rewards and mall
 * exchange entries fill fields of their base classes from strings parsed by CommonFunc. Each Load
 * returns false only for a null stream and does not check whether the stream is open.
 */
using System;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Mall;
using LoveDance.Client.Network.Ranking;
using UnityEngine;

namespace LoveDance.Client.Data.Selection 
{
    public class SelectionTimeInfo : IStaticDataBase, IXQFileLoadable
    {
        /// <summary>
        /// These defaults remain when Load is never called.
        /// </summary>
        public uint Period = 1;
        public string Theme = "简约";
        public System.DateTime Startime = DateTime.MinValue;
        public System.DateTime Endtime = DateTime.MinValue;

        public uint ID
        {
            get { return Period; }
        }

        public bool Load(XQFileStream file)
        {
            if (null != file)
            {
                // Period is read as a ushort and widened into the uint field.
                Period = file.ReadUShort();
                Theme = file.ReadString();
                // Convert.ToDateTime parses with the current culture, so the stored text must be
                // in a format that culture accepts. Text it cannot parse throws FormatException.
                Startime = Convert.ToDateTime(file.ReadString());
                Endtime = Convert.ToDateTime(file.ReadString());
                return true;
            }
            return false;
        }
    }

    public class SelectionVipInfo : IStaticDataBase, IXQFileLoadable
    {
        //vip等级
        public ushort Viplevel;
        //vip最大购买点赞奖励次数
        public ushort BuyPraiseLimit;
        //vip最大购买刷新次数
        public ushort BuyRefreshLimit;

        public uint ID
        {
            // The VIP level doubles as the key, so there is one record per level.
            get { return Viplevel; }
        }

        public bool Load(XQFileStream file)
        {
            if (null != file)
            {
                Viplevel = file.ReadUShort();
                BuyPraiseLimit = file.ReadUShort();
                BuyRefreshLimit = file.ReadUShort();
                return true;
            }
            return false;
        }
    }

    public class SelectionGiftInfo : IStaticDataBase, IXQFileLoadable
    {
        public ushort m_GiftID;
        public string m_GiftName;
        public string m_IconName;
        public ushort m_HeartCount;
        public ushort m_MindCount;
        /// <summary>
        /// Parallel lists filled by ReadGear: entry i of m_CountList pairs with entry i of
        /// m_HorseList.
        /// </summary>
        public List<int> m_CountList = new List<int>();
        public List<int> m_HorseList = new List<int>();

        public uint ID
        {
            get { return m_GiftID; }
        }

        public bool Load(XQFileStream file)
        {
            if (null != file)
            {
                m_GiftID = file.ReadUShort();
                m_GiftName = file.ReadString();
                m_IconName = file.ReadString();
                m_HeartCount = file.ReadUShort();
                m_MindCount = file.ReadUShort();
                ReadGear(file);
                return true;
            }
            return false;
        }


        /// <summary>
        /// Example: " 1,10|5,60 " trims to "1,10|5,60" and splits into "1,10" and "5,60". That adds
        /// 1 and 5 to m_CountList and 10 and 60 to m_HorseList. Each segment must hold two integers
        /// separated by a comma.
        /// </summary>
        void ReadGear(XQFileStream file)
        {
            string strGear = file.ReadString();
            strGear = strGear.Trim();
            string[] strGearArray = strGear.Split('|');
            string[] gear = null;
            for (int nIndex = 0; nIndex < strGearArray.Length; ++nIndex)
            {
                strGearArray[nIndex] = strGearArray[nIndex].Trim();
                gear = strGearArray[nIndex].Split(',');
                int count = Convert.ToInt32(gear[0]);
                int horsevalue = Convert.ToInt32(gear[1]);
                m_CountList.Add(count);
                m_HorseList.Add(horsevalue);
            }
        }
    }

    public class SelectionRankingRewardInfo : CRankingRewardsInfo, IStaticDataBase, IXQFileLoadable
    {
        public ushort Period;
        public ushort Rank;
        public List<RewardItemElem> ViewMaleReward;
        public List<RewardItemElem> ViewFemaleReward;

        public uint ID
        {
            // Every record returns the constant 100 as its ID.
            get { return 100; }
        }

        public bool Load(XQFileStream file)
        {
            if (null != file)
            {
                Period = file.ReadUShort();
                Rank = file.ReadUShort();
                // A single rank fills both ends of the inherited level range, so each record
                // covers exactly one rank.
                m_LevelStart = Rank;
                m_LevelEnd = Rank;
                m_nBindMBill = (int)file.ReadUInt();
                m_Money = (int)file.ReadUInt();
                // The first two of these strings are read only to advance the stream. The third
                // and fourth become the male and female view rewards.
                string strRewardItem = file.ReadString();
                strRewardItem = file.ReadString();
                strRewardItem = file.ReadString();
                ViewMaleReward = CommonFunc.GetItemList(strRewardItem);
                strRewardItem = file.ReadString();
                ViewFemaleReward = CommonFunc.GetItemList(strRewardItem);
                return true;
            }
            return false;
        }
    }

    public class SelectionMallExchangeInfo : MallExchangeInfoBase, IStaticDataBase, IXQFileLoadable
    {
        public Sex_Type m_nSex;

        public SelectionShopType m_ShopType;

        public uint ID
        {
            get { return 100; }
        }

        public bool Load(XQFileStream file)
        {
            if (null != file)
            {
                m_nIndex = file.ReadUShort();
                // Sex is stored as one byte and cast to Sex_Type.
                m_nSex = (Sex_Type)file.ReadByte();
                string strRewardItems = file.ReadString().Trim();
                m_ExchangeItem = CommonFunc.GetRewardItem(strRewardItems);
                ReadMoney(file);
                strRewardItems = file.ReadString().Trim();
                m_ListRequestItem = CommonFunc.GetItemList(strRewardItems);
                // The stored byte is one higher than the SelectionShopType value, so byte 1 gives
                // enum value 0.
                m_ShopType = (SelectionShopType)(file.ReadByte() - 1);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Money text is "type|count": type 1 sets m_nMBCount, 2 sets m_nGoldCoin and 3 sets
        /// m_nBindMBCount, and other types are ignored. For example, "2|500" sets m_nGoldCoin to
        /// 500. Null or empty text leaves all three unchanged.
        /// </summary>
        void ReadMoney(XQFileStream file)
        {
            string strMoney = file.ReadString();
            if ((string.IsNullOrEmpty(strMoney)))
            {
                return;
            }
            strMoney = strMoney.Trim();
            string[] moneyElem = strMoney.Split('|');
            uint MoneyType = Convert.ToUInt32(moneyElem[0]);
            uint MoneyCount = Convert.ToUInt32(moneyElem[1]);
            switch (MoneyType)
            {
                case 1:
                    m_nMBCount = MoneyCount;
                    break;
                case 2:
                    m_nGoldCoin = MoneyCount;
                    break;
                case 3:
                    m_nBindMBCount = MoneyCount;
                    break;
                default:
                    break;
            }
        }
    }
}
