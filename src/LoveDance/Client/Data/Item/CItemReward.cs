using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Item
{
    /// <summary>
    /// An item given or asked for: item id, count and valid time (-1 for ever). In a table it is
    /// either read as uint, ushort, int, or written in text as "id,count,validtime".
    /// </summary>
    public class CItemReward : IItemBriefInfo, IXQFileLoadable
    {
        public uint ItemId { get; private set; }

        public ushort Count { get; private set; }

        public int Matune { get; private set; }

        public CItemReward()
        {
            Matune = -1;
        }

        public CItemReward(uint itemId, ushort count, int matune)
        {
            ItemId = itemId;
            Count = count;
            Matune = matune;
        }

        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            ItemId = file.ReadUInt();
            Count = file.ReadUShort();
            Matune = file.ReadInt();
            return true;
        }

        /// <summary>
        /// Reads one reward written "id,count,validtime"; text whose id does not parse leaves the
        /// reward as it was.
        /// </summary>
        public void LoadByString(string str)
        {
            List<CItemReward> list = CreateRewardList(str, '|', ',');
            if (list.Count > 0)
            {
                ItemId = list[0].ItemId;
                Count = list[0].Count;
                Matune = list[0].Matune;
            }
        }

        /// <summary>
        /// Parses entries joined by itemSeparator, each "id,count,validtime" with fieldSeparator;
        /// a missing count is 1 and a missing valid time -1. Entries whose id does not parse are
        /// skipped; null or empty text gives an empty list.
        /// </summary>
        public static List<CItemReward> CreateRewardList(string str, char itemSeparator, char fieldSeparator)
        {
            List<CItemReward> list = new List<CItemReward>();
            if (string.IsNullOrEmpty(str))
            {
                return list;
            }

            string[] entries = str.Split(itemSeparator);
            for (int i = 0; i < entries.Length; i++)
            {
                string[] fields = entries[i].Split(fieldSeparator);
                uint itemId = 0;
                if (!uint.TryParse(fields[0], out itemId))
                {
                    continue;
                }

                ushort count = 1;
                int matune = -1;
                if (fields.Length > 1)
                {
                    ushort.TryParse(fields[1], out count);
                }
                if (fields.Length > 2)
                {
                    int.TryParse(fields[2], out matune);
                }
                list.Add(new CItemReward(itemId, count, matune));
            }
            return list;
        }

        public static CItemReward[] CreateRewardArray(string str, char itemSeparator, char fieldSeparator)
        {
            return CreateRewardList(str, itemSeparator, fieldSeparator).ToArray();
        }
    }
}
