using UnityEngine;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// 聊天用到的公共函数
    /// </summary>
    public static partial class CommonFunc
    {
        /// <summary>
        /// 聊天文字颜色对应的颜色，不认识的颜色为白色
        /// </summary>
        public static Color GetColor(eChatTextColor textColor)
        {
            switch (textColor)
            {
                case eChatTextColor.White:
                    return Color.white;
                default:
                    return Color.white;
            }
        }
    }
}
