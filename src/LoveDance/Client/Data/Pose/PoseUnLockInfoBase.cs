/*
 * Abstract base for pose unlock rules. Each subclass reads its own payload in Load and reports its
 * threshold through TotalCount. The unlock type is stored here and can be assigned through the
 * public property, separately from Load.
 */
namespace LoveDance.Client.Data.Pose
{
    using LoveDance.Client.Common;

    /// <summary>
    /// 模特动作信息基类
    /// </summary>
    public abstract class PoseUnLockInfoBase : IXQFileLoadable
    {
        private PoseUnlockType m_UnlockType;//动作解锁条件类型

        protected PoseUnLockInfoBase()
        {
        }

        public abstract bool Load(XQFileStream file);

        public PoseUnlockType UnlockType
        {
            get
            {
                return this.m_UnlockType;
            }
            set
            {
                m_UnlockType = value;
            }
        }

        /// <summary>
        /// 达到Type类型动作解锁的总量
        /// </summary>
        public abstract uint TotalCount { get;}
       
    }
}
