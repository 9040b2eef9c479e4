/*
 * Forwards to the couple outfit dictionary of StaticData.CouplrClothDataMgr, which is read again
 * on each access.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Data.CoupleCloth
{
    /// <summary>
    /// 已加载的情侣装表
    /// </summary>
    public static class CouplrClothDataMgr
    {
        public static Dictionary<uint, CoupleClothInfo> CoupleClothInfoDic
        {
            get { return StaticData.CouplrClothDataMgr.CoupleClothInfoDic; }
        }
    }
}
