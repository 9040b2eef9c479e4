/*
 * Holds the current adventure period's settings in one static AdventureActivityInfo. Serialize
 * swaps in a whole new object, so a reference taken earlier from the property keeps the old one.
 */
using LoveDance.Client.Network.Adventure;

namespace LoveDance.Client.Logic.Adventure
{
    /// <summary>
    /// 冒险活动本期的配置
    /// </summary>
    public class AdventureActivityData
    {
        static AdventureActivityInfo m_AdventureActivityInfo = new AdventureActivityInfo();

        public static AdventureActivityInfo AdventureActivityInfo
        {
            get { return m_AdventureActivityInfo; }
        }

        /// <summary>
        /// 收到服务器的配置后整体替换
        /// </summary>
        public static void Serialize(AdventureActivityInfo info)
        {
            m_AdventureActivityInfo = info;
        }
    }
}
