/*
 * Keeps the client's copy of each exploration task, by task ID, in one static dictionary that
 * every method shares. InitExploreDockDate replaces the whole set from a server list. The two
 * RequestExploreRes overloads and RefreshExploreReward each update a single dock, creating it
 * through GetOrAddDock when it is missing. IsExploreChild scans the docks to tell whether a child
 * is away, and a dock in state None does not count its children.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Network.Child;

namespace LoveDance.Client.Logic.ChildExplore
{
    /// <summary>
    /// 孩子探险：各探险点的任务状态、出去探险的孩子和完成后的奖励
    /// </summary>
    public class ChildExploreData
    {
        /// <summary>
        /// Keyed by m_TaskID; a later dock with the same task ID overwrites an earlier one.
        /// </summary>
        private static Dictionary<ushort, ChildExploreDock> s_Docks = new Dictionary<ushort, ChildExploreDock>();

        /// <summary>
        /// Returns the live dictionary itself, so a caller's changes alter the shared state.
        /// </summary>
        public static Dictionary<ushort, ChildExploreDock> ChildExploreDockDic
        {
            get { return s_Docks; }
        }

        public static void InitExploreDockDate(List<ChildExploreDock> docks)
        {
            // Clearing first drops docks missing from the new list, and a null list leaves no
            // docks at all.
            s_Docks.Clear();
            if (docks != null)
            {
                for (int i = 0; i < docks.Count; i++)
                {
                    s_Docks[docks[i].m_TaskID] = docks[i];
                }
            }
        }

        public static ChildExploreDock GetExploreDockByID(ushort taskID)
        {
            ChildExploreDock dock = null;
            // TryGetValue leaves dock null for an unknown ID, so callers get null instead of an
            // exception.
            s_Docks.TryGetValue(taskID, out dock);
            return dock;
        }

        /// <summary>
        /// 孩子正在某个探险点探险（进行中或已完成未领奖）
        /// </summary>
        public static bool IsExploreChild(uint childID)
        {
            foreach (ChildExploreDock dock in s_Docks.Values)
            {
                // Returns on the first matching dock; a child listed under a dock whose state is
                // None is not counted.
                if (dock.m_State != ChildExploreState.None && dock.m_ChildIDList.Contains(childID))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 开始探险：记下结束时间和出去的孩子
        /// </summary>
        public static void RequestExploreRes(ushort taskID, uint endTime, ChildExploreState state, List<uint> childIDs)
        {
            ChildExploreDock dock = GetOrAddDock(taskID);
            dock.m_EndTime = endTime;
            dock.m_State = state;
            // A null list becomes an empty one, so the later Contains and Clear calls on this dock
            // have a list to work on.
            dock.m_ChildIDList = childIDs != null ? childIDs : new List<uint>();
        }

        /// <summary>
        /// 加速、取消或领奖后更新状态；bClearChild时孩子回家
        /// </summary>
        public static void RequestExploreRes(ushort taskID, uint endTime, ChildExploreState state, bool bClearChild)
        {
            ChildExploreDock dock = GetOrAddDock(taskID);
            dock.m_EndTime = endTime;
            dock.m_State = state;
            // Without bClearChild only the end time and state change, and the children, rewards
            // and experience stay on the dock.
            if (bClearChild)
            {
                dock.m_ChildIDList.Clear();
                dock.m_CompleteRewardList.Clear();
                dock.m_CompleteChildExp = 0;
            }
        }

        /// <summary>
        /// 探险完成：记下奖励，等待领取
        /// </summary>
        public static void RefreshExploreReward(GameMSG_S2C_CompleteExploreTask rec)
        {
            ChildExploreDock dock = GetOrAddDock(rec.m_nTaskID);
            dock.m_State = ChildExploreState.Complete;
            // The end time is zeroed because the task is done; the reward stays on the dock until
            // a RequestExploreRes call with bClearChild set clears it.
            dock.m_EndTime = 0;
            dock.m_CompleteChildExp = rec.m_ChildExp;
            dock.m_CompleteRewardList = rec.m_RewardList != null ? rec.m_RewardList : new List<LoveDance.Client.Network.RewardItemElem>();
        }

        /// <summary>
        /// Creates and registers an empty dock for an unknown task ID, so updates for tasks absent
        /// from the initial list are still kept.
        /// </summary>
        private static ChildExploreDock GetOrAddDock(ushort taskID)
        {
            ChildExploreDock dock = GetExploreDockByID(taskID);
            if (dock == null)
            {
                dock = new ChildExploreDock();
                dock.m_TaskID = taskID;
                s_Docks[taskID] = dock;
            }
            return dock;
        }
    }
}
