namespace LoveDance.Client.Common
{
    /// <summary>
    /// 场景中触发玩家状态的活动物件，按场景活动编号（AmusementEvent）
    /// </summary>
    public enum EventTrigger : byte
    {
        None = 0,
        /// <summary>
        /// 海洋区域：潜水艇的活动物件所在
        /// </summary>
        OceanExp = AmusementEvent.UnderseaBoat,
    }
}
