namespace LoveDance.Client.Data.Pose
{
    /// <summary>
    /// How a pose is unlocked; the pose table stores it as a byte before the condition's bytes.
    /// </summary>
    public enum PoseUnlockType : byte
    {
        None = 0,
        StarShowLevel = 1,
        Item = 2,
        ChildLevel = 3,
    }
}
