/*
 * Maps each condition type to a parameterless factory delegate and hands out the condition that
 * delegate returns, so the caller can then read that type's own bytes into it. The table is filled
 * once, in the constructor, and is never changed afterwards; Create only looks the type up and
 * calls the delegate it finds, or returns null when the type has no entry.
 */
namespace LoveDance.Client.Data.MiShu
{
    using System.Collections.Generic;
    using LoveDance.Client.Common;

    /// <summary>
    /// Makes the quest entry condition of a type, for reading its bytes from the quest table.
    /// </summary>
    public class QuestConditionFactory : InstanceBase<QuestConditionFactory>
    {
        /// <summary>
        /// Keyed by condition type; each value is a parameterless delegate that Create calls once
        /// per request, returning the IQuestCondition it builds.
        /// </summary>
        private Dictionary<Quest_Condition_Type, CallbackReturn<IQuestCondition>> m_CreateDic;

        public QuestConditionFactory()
        {
            m_CreateDic = new Dictionary<Quest_Condition_Type, CallbackReturn<IQuestCondition>>();
            // Dictionary.Add throws ArgumentException on a repeated key, so a type listed twice
            // here makes the constructor throw instead of silently replacing the earlier entry.
            m_CreateDic.Add(Quest_Condition_Type.Quest_Condition_ObtainItem, QuestConditionObtainItem.Create);
            m_CreateDic.Add(Quest_Condition_Type.Quest_Condition_UseItem, QuestConditionUseItem.Create);
            m_CreateDic.Add(Quest_Condition_Type.Quest_Condition_LevelMin, QuestConditionLevelMin.Create);
            m_CreateDic.Add(Quest_Condition_Type.Quest_Condition_VipLevel, QuestConditionVipLevel.Create);
            m_CreateDic.Add(Quest_Condition_Type.Quest_Condition_Sex, QuestConditionSex.Create);
            m_CreateDic.Add(Quest_Condition_Type.Quest_Condition_XingZuo, QuestConditionXingZuo.Create);
            m_CreateDic.Add(Quest_Condition_Type.Quest_Condition_HasLover, QuestConditionHasLover.Create);
            m_CreateDic.Add(Quest_Condition_Type.Quest_Condition_HasMarried, QuestConditionHasMarried.Create);
            m_CreateDic.Add(Quest_Condition_Type.Quest_Condition_Intimacy, QuestConditionIntimacy.Create);
            m_CreateDic.Add(Quest_Condition_Type.Quest_Condition_PreQuest, QuestConditionPreQuest.Create);
            m_CreateDic.Add(Quest_Condition_Type.Quest_Condition_HasDanceGroup, QuestConditionHasDanceGroup.Create);
            m_CreateDic.Add(Quest_Condition_Type.Quest_Condition_DanceGroupContribution, QuestConditionDanceGroupContribution.Create);
            m_CreateDic.Add(Quest_Condition_Type.Quest_Condition_DanceGroupLevel, QuestConditionDanceGroupLevel.Create);
            m_CreateDic.Add(Quest_Condition_Type.Quest_Condition_Item, QuestConditionItem.Create);
            m_CreateDic.Add(Quest_Condition_Type.Quest_Condition_ChargeVersion, QuestConditionChargeVersion.Create);
            m_CreateDic.Add(Quest_Condition_Type.FashionValue, QuestConditionFashionValue.Create);
            m_CreateDic.Add(Quest_Condition_Type.MagicLampDance, QuestConditionMagicLampDance.Create);
            m_CreateDic.Add(Quest_Condition_Type.LanternBuyVit, QuestConditionLanternBuyVit.Create);
            m_CreateDic.Add(Quest_Condition_Type.LanternCostVit, QuestConditionLanternCostVit.Create);
            m_CreateDic.Add(Quest_Condition_Type.LanternGetVit, QuestConditionLanternGetVit.Create);
            m_CreateDic.Add(Quest_Condition_Type.ActivedMainlineParclose, QuestConditionActivedMainlineParclose.Create);
        }

        /// <summary>
        /// A new condition of the type; null for a type with none.
        /// </summary>
        public IQuestCondition Create(Quest_Condition_Type type)
        {
            CallbackReturn<IQuestCondition> create = null;
            // For a type not registered above, TryGetValue returns false and leaves create null.
            // Create then returns null instead of throwing KeyNotFoundException, so every caller
            // has to check the result before reading into it.
            if (m_CreateDic.TryGetValue(type, out create))
            {
                return create();
            }
            return null;
        }
    }
}
