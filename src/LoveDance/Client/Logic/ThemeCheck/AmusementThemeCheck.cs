using LoveDance.Client.Data;
using LoveDance.Client.Data.Transform;

namespace LoveDance.Client.Logic.ThemeCheck
{
    /// <summary>
    /// 游乐园主题场景：服饰光效变身表中指定了这个游乐园场景的，就是主题场景
    /// </summary>
    public class AmusementThemeCheck
    {
        public bool IsThemeScene(int sceneID)
        {
            return GetClothEffectTransformID(sceneID) != 0;
        }

        /// <summary>
        /// 场景对应的服饰光效变身，不是主题场景时为0
        /// </summary>
        public uint GetClothEffectTransformID(int sceneID)
        {
            foreach (CClothEffectTransformInfo info in StaticData.TransfomrInfoMgr.DicEffectTransfromInfo.Values)
            {
                if (info != null && info.AmusementID == sceneID)
                {
                    return info.ID;
                }
            }
            return 0;
        }

        /// <summary>
        /// 主角拥有的这种主题能力的数量
        /// </summary>
        public int GetHasPowerCount(LoveDance.Client.Common.EClothEffectPower power)
        {
            // No message or table of the first commit carries which theme powers the player has.
            return 0;
        }
    }
}
