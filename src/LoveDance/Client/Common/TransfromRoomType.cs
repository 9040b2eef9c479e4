/*
 * Int codes for kinds of theme room, with None at 0, matching the transform ids of theme gear.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 主题房的类型，与主题装备的变身编号一一对应
    /// </summary>
    public enum TransfromRoomType
    {
        None = 0,
        XingCheng = 1,
        HuoYan = 2,
        YunJing = 3,
        XiangSu = 4,
    }
}
