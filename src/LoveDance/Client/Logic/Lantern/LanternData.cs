using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.Lantern
{
    /// <summary>
    /// 神灯玩法：离开房间后回到神灯的界面
    /// </summary>
    public class LanternData
    {
        /// <summary>
        /// Whether the lantern guide is running in the lantern lobby, and in a lantern room.
        /// </summary>
        // No message or table of the client carries the lantern guide's state, so it never runs.
        public static bool IsLanternGuiding()
        {
            return false;
        }

        public static bool IsLanternRoomGuide()
        {
            return false;
        }

        /// <summary>
        /// 回到神灯世界
        /// </summary>
        public static void RequestGoToLantern()
        {
            BackTo(UIFlag.ui_lanternworld);
        }

        /// <summary>
        /// 回到神灯的关卡界面重新开房间
        /// </summary>
        public static void RequestCreatLanternRoom()
        {
            BackTo(UIFlag.ui_lanternzone);
        }

        private static void BackTo(UIFlag uiFlag)
        {
            if (CommonLogicData.UnityLogic != null)
            {
                MainCoroutine.mainCoroutine.StartCoroutine(CommonLogicData.UnityLogic.BackToWorld(uiFlag, null));
            }
        }
    }
}
