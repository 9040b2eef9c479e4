/*
 * Stores one sex's version of a pose: its ID, icon, animation, two child flags and the unlock rule
 * it depends on. Count and UnlockType forward to that unlock rule, and fall back to 0 and
 * PoseUnlockType.None when it is null.
 */
namespace LoveDance.Client.Data.Pose
{
    using LoveDance.Client.Common;

    /// <summary>
    /// 单个动作信息
    /// </summary>
    public class PoseInfo
    {
        private byte m_nPoseID;
        private string m_StrIcon;
        private string m_StrAniName;
        private PoseUnLockInfoBase m_UnlockInfo;
        private byte m_bChildPose = 0;//是否是小孩动作
        private byte m_bChildAniDiffBySex = 0;//动画是否根据性别不同区分

        /// <summary>
        /// unlockInfo may be null, and the forwarding properties handle that case. PoseInfoParam
        /// passes the same unlock object to its boy and girl instances, so the two share one unlock
        /// rule.
        /// </summary>
        public PoseInfo(byte poseID, string strIcon, string strAniName, byte bChildPose, byte childAniDiffBySex,  PoseUnLockInfoBase unlockInfo)
        {
            m_nPoseID = poseID;
            m_StrIcon = strIcon;
            m_StrAniName = strAniName;
            m_UnlockInfo = unlockInfo;
            m_bChildPose = bChildPose;
            m_bChildAniDiffBySex = childAniDiffBySex;
        }

        /// <summary>
        /// 动作编号
        /// </summary>
        public byte PoseId
        {
            get
            {
                return this.m_nPoseID;
            }
        }

        /// <summary>
        /// 动作图标
        /// </summary>
        public string StrIcon
        {
            get
            {
                return this.m_StrIcon;
            }
        }

        /// <summary>
        /// 动作动画
        /// </summary>
        public string StrAniName
        {
            get
            {
                return this.m_StrAniName;
            }
        }

        /// <summary>
        /// 等级动作信息
        /// </summary>
        public PoseUnLockInfoBase UnlockInfo
        {
            get
            {
                return m_UnlockInfo;
            }
        }

        public bool IsChildPose
        {
            get
            {
                // Only a stored 1 counts as true; 0, or any other byte such as 2, reads as false.
                return m_bChildPose == 1 ? true : false;
            }
        }

        public bool ChildAniDiffBySex
        {
            get
            {
                // Same rule as IsChildPose: only the byte 1 means true.
                return m_bChildAniDiffBySex == 1 ? true : false;
            }
        }

        /// <summary>
        /// 达到Type类型动作解锁的总量
        /// </summary>
        public uint Count
        {
            get
            {
                if (this.m_UnlockInfo != null)
                {
                    // The meaning depends on the unlock subclass: a level for the level rules, a
                    // summed item count for item unlocks, and 0 for PoseUnLockNone.
                    return this.m_UnlockInfo.TotalCount;
                }
                return 0;
            }
        }

        public PoseUnlockType UnlockType
        {
            get
            {
                if (this.m_UnlockInfo != null)
                {
                    return this.m_UnlockInfo.UnlockType;
                }
                return PoseUnlockType.None;
            }
        }
    }
}
