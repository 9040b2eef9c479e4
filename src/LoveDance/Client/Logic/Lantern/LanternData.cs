using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Network.Lantern;

namespace LoveDance.Client.Logic.Lantern
{
    /// <summary>
    /// 神灯玩法：离开房间后回到神灯的界面
    /// </summary>
    public class LanternData
    {
        /// <summary>
        /// The pieces the player can exchange, in the order the piece list shows them. No message
        /// of the first commit carries them, so the list stays empty until one fills it.
        /// </summary>
        public static List<LanternPieceInfo> m_ListPiece = new List<LanternPieceInfo>();

        /// <summary>
        /// The piece with that index (LanternPieceInfo.m_PieceIndex), or null.
        /// </summary>
        public static LanternPieceInfo GetPieceInfoByIndex(uint index)
        {
            for (int i = 0; i < m_ListPiece.Count; i++)
            {
                if (m_ListPiece[i] != null && m_ListPiece[i].m_PieceIndex == index)
                {
                    return m_ListPiece[i];
                }
            }
            return null;
        }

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
