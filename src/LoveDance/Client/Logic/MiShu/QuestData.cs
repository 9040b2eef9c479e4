using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.MiShu;
using LoveDance.Client.Data.Tips;

namespace LoveDance.Client.Logic.MiShu
{
    /// <summary>
    /// The player's quests: each quest the server names (a state reply, a push, the unclaimed
    /// list) that the local quest table holds, with its name, kind and jump target from the table
    /// and its state from the server; the new-quest marks of the three quest pages; and whether
    /// the quest window may jump elsewhere.
    /// </summary>
    public static class QuestData
    {
        private static SortedDictionary<ushort, QuestItem> s_QuestDic = new SortedDictionary<ushort, QuestItem>();

        private static Callback s_OnChangeReward = null;

        private static List<EQuestType> s_SortedTypes = new List<EQuestType>();

        public static bool HasNewDailyPush { get; set; }

        public static bool HasNewSidePush { get; set; }

        public static bool HasNewActivityPush { get; set; }

        /// <summary>
        /// Whether the quest buttons may jump to another window; false until the world opens the
        /// window with jumps allowed.
        /// </summary>
        public static bool CanJump { get; set; }

        public static List<ushort> DailyQuestList
        {
            get { return GetQuestListByType(EQuestType.EVERYDAY, EKindType.None); }
        }

        public static List<ushort> SideQuestList
        {
            get { return GetQuestListByType(EQuestType.NORMAL, EKindType.None); }
        }

        public static List<ushort> ActivityQuestList
        {
            get { return GetQuestListByType(EQuestType.ACTIVITY, EKindType.None); }
        }

        /// <summary>
        /// Quests whose reward can be taken, by page.
        /// </summary>
        public static int DailyRewardCount
        {
            get { return GetRewardCount(EQuestType.EVERYDAY); }
        }

        public static int SideRewardCount
        {
            get { return GetRewardCount(EQuestType.NORMAL); }
        }

        public static int ActivityRewardCount
        {
            get { return GetRewardCount(EQuestType.ACTIVITY); }
        }

        /// <summary>
        /// Quests whose reward can be taken, on every page.
        /// </summary>
        public static int HasRewardCount
        {
            get { return DailyRewardCount + SideRewardCount + ActivityRewardCount; }
        }

        public static void RegisterOnChangeReward(Callback callback)
        {
            s_OnChangeReward += callback;
        }

        public static void UnRegisterOnChangeReward(Callback callback)
        {
            s_OnChangeReward -= callback;
        }

        /// <summary>
        /// Null for a quest the server has not named.
        /// </summary>
        public static QuestItem GetQuestByID(ushort questID)
        {
            QuestItem item = null;
            s_QuestDic.TryGetValue(questID, out item);
            return item;
        }

        /// <summary>
        /// The quest's record in the local quest table; null for a quest not in it.
        /// </summary>
        public static CQuestDocNew GetLocalDataByID(ushort questID)
        {
            return StaticData.QuestDocMgr.GetByID(questID);
        }

        /// <summary>
        /// The ids of the player's quests of the type, by id; of every kind for EKindType.None,
        /// else of that kind only.
        /// </summary>
        public static List<ushort> GetQuestListByType(EQuestType questType, EKindType kind)
        {
            List<ushort> list = new List<ushort>();
            foreach (ushort questID in s_QuestDic.Keys)
            {
                CQuestDocNew doc = GetLocalDataByID(questID);
                if (doc.m_QuestType == questType && (kind == EKindType.None || doc.m_KindType == kind))
                {
                    list.Add(questID);
                }
            }
            if (s_SortedTypes.Contains(questType))
            {
                List<ushort> canGet = list.FindAll(delegate(ushort id) { return s_QuestDic[id].m_nState == (byte)QuestState.CanGetReward; });
                List<ushort> others = list.FindAll(delegate(ushort id) { return s_QuestDic[id].m_nState != (byte)QuestState.CanGetReward; });
                list = canGet;
                list.AddRange(others);
            }
            return list;
        }

        /// <summary>
        /// From now on the quests of the type list those whose reward can be taken first, each
        /// part by id.
        /// </summary>
        public static void SortQuestList(EQuestType questType)
        {
            if (!s_SortedTypes.Contains(questType))
            {
                s_SortedTypes.Add(questType);
            }
        }

        /// <summary>
        /// Adds the ids of all the player's quests, by id.
        /// </summary>
        public static void GetQuests(ref List<ushort> questIDList)
        {
            questIDList.AddRange(s_QuestDic.Keys);
        }

        /// <summary>
        /// The kind filter of a quest page: "all" under EKindType.None, then each kind the
        /// player's quests of the type have, under the kind's value, named as the quest items name
        /// their kind.
        /// </summary>
        public static Dictionary<int, string> GetTaskOptionsStrList(EQuestType questType)
        {
            Dictionary<int, string> options = new Dictionary<int, string>();
            options[(int)EKindType.None] = SystemTips.GetTipsContent("Quest_TypeName_" + (int)EKindType.None);
            List<ushort> quests = GetQuestListByType(questType, EKindType.None);
            for (int i = 0; i < quests.Count; i++)
            {
                int kind = (int)GetLocalDataByID(quests[i]).m_KindType;
                options[kind] = SystemTips.GetTipsContent("Quest_TypeName_" + kind);
            }
            return options;
        }

        /// <summary>
        /// The server's states of the quests it lists.
        /// </summary>
        public static void SetQuestStates(Dictionary<ushort, ushort> questStates)
        {
            foreach (KeyValuePair<ushort, ushort> pair in questStates)
            {
                QuestItem item = GetOrAddQuest(pair.Key);
                if (item != null)
                {
                    item.m_nState = (byte)pair.Value;
                }
            }
            OnChangeReward();
        }

        /// <summary>
        /// Quests the server pushes as new: a quest not known yet starts unread, and the page of
        /// each pushed quest is marked new.
        /// </summary>
        public static void AddPushQuests(List<ushort> questIDList)
        {
            for (int i = 0; i < questIDList.Count; i++)
            {
                bool isNew = !s_QuestDic.ContainsKey(questIDList[i]);
                QuestItem item = GetOrAddQuest(questIDList[i]);
                if (item == null)
                {
                    continue;
                }
                if (isNew)
                {
                    item.m_nState = (byte)QuestState.UnRead;
                }
                switch (GetLocalDataByID(item.m_nQuestID).m_QuestType)
                {
                    case EQuestType.EVERYDAY:
                        HasNewDailyPush = true;
                        break;
                    case EQuestType.NORMAL:
                        HasNewSidePush = true;
                        break;
                    case EQuestType.ACTIVITY:
                        HasNewActivityPush = true;
                        break;
                }
            }
            OnChangeReward();
        }

        /// <summary>
        /// Quests done whose reward is not taken yet.
        /// </summary>
        public static void SetUnRewardQuests(List<ushort> questIDList)
        {
            for (int i = 0; i < questIDList.Count; i++)
            {
                QuestItem item = GetOrAddQuest(questIDList[i]);
                if (item != null)
                {
                    item.m_nState = (byte)QuestState.UnAward;
                }
            }
            OnChangeReward();
        }

        /// <summary>
        /// Null for a quest the local table lacks: the windows show a quest only with its record.
        /// </summary>
        private static QuestItem GetOrAddQuest(ushort questID)
        {
            QuestItem item = null;
            if (!s_QuestDic.TryGetValue(questID, out item))
            {
                CQuestDocNew doc = GetLocalDataByID(questID);
                if (doc != null)
                {
                    item = new QuestItem();
                    item.m_nQuestID = questID;
                    item.m_strName = doc.m_strName;
                    item.m_nType = (byte)doc.m_KindType;
                    item.m_JumpTarget = doc.m_JumpTarget;
                    // No message carries progress counts or the recommend mark: QuestItem's default.
                    s_QuestDic.Add(questID, item);
                }
            }
            return item;
        }

        private static int GetRewardCount(EQuestType questType)
        {
            int count = 0;
            List<ushort> quests = GetQuestListByType(questType, EKindType.None);
            for (int i = 0; i < quests.Count; i++)
            {
                if (s_QuestDic[quests[i]].m_nState == (byte)QuestState.CanGetReward)
                {
                    count++;
                }
            }
            return count;
        }

        private static void OnChangeReward()
        {
            if (s_OnChangeReward != null)
            {
                s_OnChangeReward();
            }
        }
    }
}
