namespace LoveDance.Client.Common
{
    /// <summary>
    /// Which shop an exchange detail belongs to: the dance group's, the lantern's and the star
    /// show's send their own exchange message, the selection contest's answers through its
    /// confirm callback.
    /// </summary>
    public enum MallType : byte
    {
        None = 0,
        DanceGroupMall,
        LanternMall,
        StarShow,
        SelectionMall,
    }
}
