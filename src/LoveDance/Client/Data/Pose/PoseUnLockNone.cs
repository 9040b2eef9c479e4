/*
 * Unlock rule for poses with no requirement; it reports a TotalCount of 0.
 */
namespace LoveDance.Client.Data.Pose
{
    using LoveDance.Client.Common;

   
    public class PoseUnLockNone : PoseUnLockInfoBase
    {
        public override bool Load(XQFileStream file)
        {
            if ((file == null) || !file.IsOpen())
            {
                return false;
            }
            // The uint is read and discarded so that the stream stays aligned with the record
            // layout the level rules also read.
            file.ReadUInt();
            return true;
        }

        public static PoseUnLockInfoBase CreateInstance()
        {
            return new PoseUnLockNone();
        }

        /// <summary>
        /// 未开启
        /// </summary>
        public override uint TotalCount
        {
            get
            {
                return 0;
            }
        }
    }
}
