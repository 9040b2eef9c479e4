/*
 * Decodes a network message that describes an optional reward box: the box ID, reward groups with
 * their choose limits, and reward options attached to groups by ID. DoDecode in
 * OptionalBoxSendInfo drives the read, hands each option's payload to OptionalRewardItem.Dodecode,
 * and collects the options in OptionalRewardGroup. The finished group list is sorted by group ID.
 */
using System;
using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Network.OptionalBox
{
    public class OptionalRewardItem
    {
        /// <summary>
        /// Holds a mix of RewardItemElem and NumericalInfoImpl objects, so readers must check each
        /// element's type.
        /// </summary>
        public List<object> rewardList;

        public uint chooseIndex;

        public  int ItemCount
        {
            get
            {
                return rewardList==null?0:rewardList.Count;
            }
        }

        public void Dodecode(NetReadBuffer DataIn)
        {
            if (DataIn!=null)
            {
                rewardList = new List<object>();
                RewardItemElem item = null;
                ushort count = DataIn.GetUShort();
                for (int i=0; i<count; i++)
                {
                    item = new RewardItemElem();
                    item.doDecode(DataIn);
                    // Entries with ItemId 0 are still decoded, which keeps the buffer aligned, but
                    // they are left out of the list.
                    if (item.ItemId>0)
                    {
                        rewardList.Add(item);
                    }
                }

                Money_Type type = (Money_Type)DataIn.GetUShort();
                uint value = DataIn.GetUInt();
                if (value>0)
                {
                    // The money part is added after the items and only for a positive amount. The
                    // uint is cast to int, so an amount above int.MaxValue turns negative in an
                    // unchecked context.
                    rewardList.Add(new NumericalInfoImpl(CommonFunc.GetNumericaltype(type), (int)value));
                }
            }
        }

    }

    public class OptionalRewardGroup
    {
        public int groupID;

        public List<OptionalRewardItem> rewardItemList;

        public int chooseLimit;

        public OptionalRewardGroup(int groupID, int chooseLimit)
        {
            this.groupID = groupID; 
            this.chooseLimit = chooseLimit;
        }

        public int ItemCount
        {
            get
            {
                int count = 0;
                // Sums option counts across the group and skips null entries; a group with no
                // options reports 0.
                for (int i = 0, icount = rewardItemList == null ? 0 : rewardItemList.Count; i < icount; i++ )
                {
                    if (rewardItemList[i]!=null)
                    {
                        count+= rewardItemList[i].ItemCount;
                    }
                }
                return count;
            }
        }

        public void AddOptionalRewardList(OptionalRewardItem item)
        {
            // The list is created lazily, so it stays null for a group that never receives an
            // option.
            if (rewardItemList==null)
            {
                rewardItemList = new List<OptionalRewardItem>();
            }
            rewardItemList.Add(item);
        }

    }

    public class OptionalBoxSendInfo
    {
        //宝箱ID
        public uint m_nBoxID;
        //玩家可选择的宝箱奖励列表
        public List<OptionalRewardGroup> m_OptionalBoxGroupList;

        public OptionalBoxSendInfo()
        {

        }

        public void DoDecode(NetReadBuffer DataIn)
        {
            if (DataIn != null)
            {
                m_nBoxID = DataIn.GetUInt();
                ushort count = DataIn.GetUShort();
                OptionalRewardGroup optionGroup = null;
                Dictionary<int, OptionalRewardGroup> optionGroupList = new Dictionary<int, OptionalRewardGroup>();
                for (int i = 0; i < count; i++)
                {
                    // C# evaluates arguments left to right, so the group ID is read before the
                    // choose limit. A repeated group ID replaces the earlier group.
                    optionGroup = new OptionalRewardGroup(DataIn.GetInt(), DataIn.GetInt());
                    optionGroupList[optionGroup.groupID] = optionGroup;
                }

                count = DataIn.GetUShort();
                OptionalRewardItem item = null;
                uint chooseIndex = 0;
                ushort groupIndex = 0;
                for (int i = 0; i < count; i++)
                {
                    chooseIndex = DataIn.GetUInt();
                    groupIndex = DataIn.GetUShort();
                    item = new OptionalRewardItem();
                    // The option is decoded before the group check, so the buffer advances even
                    // when its group is unknown; such options are then discarded.
                    item.Dodecode(DataIn);
                    item.chooseIndex = chooseIndex;
                    // groupIndex is a ushort, so groups with negative IDs or IDs above 65535
                    // cannot receive options.
                    if (optionGroupList.ContainsKey((int)( groupIndex))&&optionGroupList[(int)(groupIndex)]!=null)
                    {
                        optionGroupList[(int)(groupIndex)].AddOptionalRewardList(item);
                    }
                }
                m_OptionalBoxGroupList = new List<OptionalRewardGroup>(optionGroupList.Values);
                // Sorting puts the groups in ascending ID order: groups read as 5 then 2 end up as
                // [2, 5].
                m_OptionalBoxGroupList.Sort(
             delegate(OptionalRewardGroup x, OptionalRewardGroup y)
             {
                 return x.groupID.CompareTo(y.groupID);
             }
         );
            }
        }
    }
}
