/*
 * Unlock rule that requires items. Load reads a count-prefixed list of item rewards and keeps the
 * rewards, their IDs and the sum of their counts, which TotalCount returns.
 */
namespace LoveDance.Client.Data.Pose
{
    using LoveDance.Client.Common;
    using LoveDance.Client.Data.Item;
    using System.Collections.Generic;

    public class PoseUnlockByItem : PoseUnLockInfoBase
    {
        private List<CItemReward> m_RequireItem;//解锁需要的道具
        private List<uint> m_ItemIdList;//道具Id集合

        private ushort m_nTotalCount;

        public List<CItemReward> RequireItemList
        {
            get
            {
                return this.m_RequireItem;
            }
        }

        public override uint TotalCount
        {
            get
            {
                return this.m_nTotalCount;
            }
        }

        public List<uint> ItemIdList
        {
            get
            {
                return m_ItemIdList;
            }
        }

        public override bool Load(XQFileStream file)
        {
            if ((file == null) || !file.IsOpen())
            {
                // A null or closed file returns false and leaves the lists as they were, which is
                // null before the first successful Load.
                return false;
            }

            CItemReward item = null;
            this.m_RequireItem = new List<CItemReward>();
            this.m_ItemIdList = new List<uint>();
            // The lists and the total are reset on every Load, so loading twice does not
            // accumulate.
            this.m_nTotalCount = 0;
            ushort nRequireCount = file.ReadUShort();
            for (int i = 0; i < nRequireCount; i++)
            {
                item = new CItemReward();
                item.Load(file);
                this.m_RequireItem.Add(item);
                this.m_ItemIdList.Add(item.ItemId);
                // Counts add up: item counts of 2 and 3 give 5. The total is a ushort, so a sum
                // past 65535 wraps around in an unchecked context.
                this.m_nTotalCount += item.Count;
            }
            return true;
        }

        public static PoseUnLockInfoBase CreateInstance()
        {
            return new PoseUnlockByItem();
        }
    }
}
