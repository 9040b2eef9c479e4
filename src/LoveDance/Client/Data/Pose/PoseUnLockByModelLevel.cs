/*
 * Unlock rule keyed on a model level: Load reads a single uint threshold from the stream, and
 * TotalCount returns it for the unlock check.
 */
namespace LoveDance.Client.Data.Pose
{
    using LoveDance.Client.Common;

    /// <summary>
    /// 模特等级解锁动作
    /// </summary>
    public class PoseUnLockByModelLevel : PoseUnLockInfoBase
    {
        private uint m_Level;

        public override bool Load(XQFileStream file)
        {
            if ((file == null) || !file.IsOpen())
            {
                // A null or closed file returns false without reading, so the level keeps its
                // earlier value.
                return false;
            }
            this.m_Level =file.ReadUInt();
            return true;
        }

        public static PoseUnLockInfoBase CreateInstance()
        {
            return new PoseUnLockByModelLevel();
        }

        /// <summary>
        /// 当前模特达到的参数值，通过该值判断该动作是否已经解锁
        /// </summary>
        public override uint TotalCount
        {
            get
            {
                return this.m_Level;
            }
        }
    }
}
