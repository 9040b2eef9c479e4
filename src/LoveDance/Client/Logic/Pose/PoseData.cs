using System.Collections.Generic;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Pose;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Player;

namespace LoveDance.Client.Logic.Pose
{
    /// <summary>
    /// 主角的单人动作：按主角性别从动作表取列表，哪些已解锁，哪些是新开的
    /// </summary>
    public static class PoseData
    {
        /// <summary>
        /// 主角性别的动作（不含小孩动作），没有主角或没有这种性别的动作时为空列表
        /// </summary>
        public static List<PoseInfo> GetMainPlayerPoseList()
        {
            return GetPoseList(false);
        }

        /// <summary>
        /// 主角性别的小孩动作
        /// </summary>
        public static List<PoseInfo> GetChildPoseList()
        {
            return GetPoseList(true);
        }

        private static List<PoseInfo> GetPoseList(bool isChild)
        {
            List<PoseInfo> list = new List<PoseInfo>();
            PlayerBase mainPlayer = CommonLogicData.MainPlayer;
            List<PoseInfo> all = (mainPlayer != null && StaticData.PoseMgr != null) ? StaticData.PoseMgr.GetPoseList(CommonLogic.GetPlayerSexType(mainPlayer)) : null;
            if (all != null)
            {
                for (int i = 0; i < all.Count; i++)
                {
                    if (all[i] != null && all[i].IsChildPose == isChild)
                    {
                        list.Add(all[i]);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 动作是否已解锁：不需解锁的动作都解锁了
        /// </summary>
        public static bool IsUnlockPos(PoseInfo info)
        {
            // No message of the first commit carries the poses a player has unlocked or the star
            // show level, so only poses that need no unlocking are open.
            return info != null && info.UnlockType == PoseUnlockType.None;
        }

        /// <summary>
        /// 是否是还没看过的新动作
        /// </summary>
        public static bool IsNew(byte poseId)
        {
            // No message of the first commit says which poses are new.
            return false;
        }

        /// <summary>
        /// 看过的动作不再是新的；没有新动作（IsNew），所以不用记
        /// </summary>
        public static void RemoveFromNewList(byte poseId)
        {
        }

        /// <summary>
        /// 请求用道具解锁动作
        /// </summary>
        public static void SendUnlockPose(byte poseId)
        {
            GameMsg_C2S_UnlockPose msg = new GameMsg_C2S_UnlockPose();
            msg.m_PoseID = poseId;
            NetworkMgr.SendMsg(msg);
        }
    }
}
