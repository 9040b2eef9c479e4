/*
 * Unlock rule keyed on a child level: Load reads one uint, and TotalCount reports it back for the
 * unlock check.
 */
namespace LoveDance.Client.Data.Pose
{
    using LoveDance.Client.Common;

   
    public class PoseUnLockByChildLevel : PoseUnLockInfoBase
    {
        private uint m_ChildLevel;

        public override bool Load(XQFileStream file)
        {
            if ((file == null) || !file.IsOpen())
            {
                // Nothing is read from a null or closed file, so the level keeps its previous
                // value, 0 on a new instance.
                return false;
            }
            this.m_ChildLevel =file.ReadUInt();
            return true;
        }

        public static PoseUnLockInfoBase CreateInstance()
        {
            return new PoseUnLockByChildLevel();
        }

        /// <summary>
        /// 该动作当前的参数，通过该值判断是否解锁
        /// </summary>
        public override uint TotalCount
        {
            get
            {
                return this.m_ChildLevel;
            }
        }
    }
}
