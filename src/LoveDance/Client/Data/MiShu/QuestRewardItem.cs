/*
 * Loads an item reward that keeps separate item lists for male and female characters, and returns
 * the matching item dictionary when asked.
 */
namespace LoveDance.Client.Data.MiShu
{
    using LoveDance.Client.Common;
    using System.Collections.Generic;

    public class QuestRewardItem : IQuestReward
    {
        private QuestItemList MaleItem = new QuestItemList();
        private QuestItemList FemaleItem = new QuestItemList();

        public static IQuestReward Create()
        {
            return new QuestRewardItem();
        }

        public override void Load(XQFileStream xFs)
        {
            // The male list is read before the female one, matching their order in the stream;
            // swapping these calls would give each sex the other's items.
            this.MaleItem.Load(xFs);
            this.FemaleItem.Load(xFs);
        }

        public Dictionary<uint, CQuestItem> GetDicQuestItem(bool isBoy)
        {
            // true selects the male dictionary and false the female one.
            if (isBoy)
            {
                return this.MaleItem.DicItem;
            }
            return this.FemaleItem.DicItem;
        }

        public override Quest_Reward_Type RewardType
        {
            get
            {
                return Quest_Reward_Type.Quest_Reward_Item;
            }
        }
    }
}
