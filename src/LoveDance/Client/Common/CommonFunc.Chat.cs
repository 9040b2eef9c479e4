/*
 * Stateless chat and profile helpers that map a text colour to a Unity colour and classify gene
 * ids.
 */
using UnityEngine;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// 聊天和个人面板用到的公共函数
    /// </summary>
    public static partial class CommonFunc
    {
        /// <summary>
        /// 聊天文字颜色对应的颜色，不认识的颜色为白色
        /// </summary>
        public static Color GetColor(eChatTextColor textColor)
        {
            // White and every other value currently return white; a new colour needs its own case
            // here.
            switch (textColor)
            {
                case eChatTextColor.White:
                    return Color.white;
                default:
                    return Color.white;
            }
        }

        /// <summary>
        /// 是否加经验的效果（按比例或按点数）
        /// </summary>
        public static bool IsExpGene(ushort geneID)
        {
            // True for the rate gene or the flat gene; any other id is false.
            return geneID == (ushort)EGeneID.AddExpRate || geneID == (ushort)EGeneID.AddExp;
        }
    }
}
