/*
 * A static shortcut that passes animation-info lookups by id to the resource table manager held in
 * StaticData.
 */
using LoveDance.Client.Data;
using LoveDance.Client.Data.Child;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// 资源表中的动作播放信息
    /// </summary>
    public static class ResDataMgr
    {
        public static PlayAnimationInfo GetAniInfoByID(uint id)
        {
            return StaticData.ResDataMgr.GetAniInfoByID(id);
        }
    }
}
