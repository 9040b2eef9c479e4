/*
 * Reads one pose record from the file and splits it into a boy PoseInfo and a girl PoseInfo. Both
 * share the ID, the child flags and one unlock rule, and either side is null when its icon or its
 * animation is empty.
 */
namespace LoveDance.Client.Data.Pose
{
    using LoveDance.Client.Common;

    /// <summary>
    /// 动作信息集
    /// </summary>
    public class PoseInfoParam : IXQFileLoadable
    {
        private PoseInfo m_BoyPoseInfo;
        private PoseInfo m_GirlPoseInfo;

        public PoseInfo BoyPoseInfo
        {
            get
            {
                return this.m_BoyPoseInfo;
            }
        }

        public PoseInfo GirlPoseInfo
        {
            get
            {
                return this.m_GirlPoseInfo;
            }
        }

        public bool Load(XQFileStream file)
        {
            if ((file == null) || !file.IsOpen())
            {
                return false;
            }
            // Field order must follow the file exactly: ID, boy icon, girl icon, boy animation,
            // girl animation, the two child flags, the unlock type, then the unlock rule's own
            // payload.
            byte nPoseID = file.ReadByte();
            string strBoyPoseIcon = file.ReadString();
            string strGirlPoseIcon = file.ReadString();
            string strBoyPoseAni = file.ReadString();
            string strGirlPoseAni = file.ReadString();
            byte childPose = file.ReadByte();
            byte childAniDiffBySex=file.ReadByte();
            PoseUnlockType unlockType = (PoseUnlockType)file.ReadByte();

            PoseUnLockInfoBase info3 = PoseUnLockInfoMgr.GetPostUnLockInfo(unlockType);

            // The unlock payload is read even when both sexes end up null, so the stream stays
            // positioned at the next record.
            info3.Load(file);
            if (!string.IsNullOrEmpty(strBoyPoseIcon) && !string.IsNullOrEmpty(strBoyPoseAni))
            {
                this.m_BoyPoseInfo = new PoseInfo(nPoseID, strBoyPoseIcon, strBoyPoseAni, childPose, childAniDiffBySex, info3);
            }
            else
            {
                this.m_BoyPoseInfo = null;
            }
            if (!string.IsNullOrEmpty(strGirlPoseIcon) && !string.IsNullOrEmpty(strGirlPoseAni))
            {
                this.m_GirlPoseInfo = new PoseInfo(nPoseID, strGirlPoseIcon, strGirlPoseAni, childPose, childAniDiffBySex, info3);
            }
            else
            {
                this.m_GirlPoseInfo = null;
            }

            // Returns true whenever the file was open, including when both PoseInfo values are
            // null.
            return true;
        }
    }
}
