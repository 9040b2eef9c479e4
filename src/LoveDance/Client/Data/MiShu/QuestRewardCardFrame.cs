/*
 * Turns one '|'-separated string from the quest stream into a list of card frame items, one item
 * for each field that parses as an unsigned integer, and exposes that list through Value.
 */
namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;
    using System;
    using System.Collections.Generic;

    public class QuestRewardCardFrame : IQuestReward
    {
        private const char SPLIT_CHAR = '|';
        private List<QuestCardFrameItem> m_FrameList;

        public static IQuestReward Create()
        {
            return new QuestRewardCardFrame();
        }

        public override void Load(XQFileStream xFs)
        {
            string str = xFs.ReadString();
            this.m_FrameList = new List<QuestCardFrameItem>();
            // A null string leaves strArray null, and the length check below then gives zero
            // iterations and an empty list.
            string[] strArray = (str != null) ? str.Split(new char[] { '|' }) : null;
            uint result = 0;
            QuestCardFrameItem item = null;
            int index = 0;
            int length = (strArray != null) ? strArray.Length : 0;
            while (index < length)
            {
                // Fields that fail to parse are skipped: "12|x|7" yields items 12 and 7, and an
                // empty string splits into one empty field, so the list stays empty.
                if (uint.TryParse(strArray[index], out result))
                {
                    item = new QuestCardFrameItem(result, false);
                    this.m_FrameList.Add(item);
                }
                index++;
            }
        }

        public override Quest_Reward_Type RewardType
        {
            get
            {
                return Quest_Reward_Type.Quest_Reward_CardFrame;
            }
        }

        public override object Value
        {
            get
            {
                // Returns the list itself, so changes made through it change this reward.
                return this.m_FrameList;
            }
            set
            {
                this.m_FrameList = (List<QuestCardFrameItem>) value;
            }
        }
    }
}
