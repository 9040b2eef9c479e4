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
        /// 玩家选了主线剧情 / 专题剧情（界面刷新或重开时回到这里）
        /// </summary>
        public static bool m_IsChooseMainPlot = false;
        public static bool m_IsChooseThemedPlot = false;

        /// <summary>
        /// 星之尘剧情还没看过
        /// </summary>
        public static bool m_StarDustStroy = false;

        /// <summary>
        /// 主线 / 专题有新关卡（显示“新”标记）
        /// </summary>
        public static bool m_HasNewMainStage = false;
        public static bool m_HasNewThemedStage = false;

        /// <summary>
        /// 选中的区域和关卡（关卡0为未选），玩家最远到达的区域和关卡
        /// </summary>
        public static byte m_ChoosedZone = 0;
        public static byte m_ChoosedStage = 0;
        public static byte m_MyBestZone = 0;
        public static byte m_MyBestStage = 0;

        /// <summary>
        /// 当前区域的信息；区域窗口收到区域信息时设置
        /// </summary>
        public static GameMsg_S2C_SendInstanceZoneInfo.ZoneInfo m_CurZoneInfo = null;

        /// <summary>
        /// 主界面画册里所有图片的名字
        /// </summary>
        public static List<string> m_ListTotlePicName = new List<string>();

        /// <summary>
        /// 玩家在神灯的隐藏房间里（离开时由服务器退出房间）
        /// </summary>
        public static bool IsHideRoom = false;

        // No first-commit message carries the zones' brief infos, so the list stays empty.
        private static List<LanternZoneBriefInfo> s_ZoneBriefInfos = new List<LanternZoneBriefInfo>();

        private static LanternGuideSmallStep s_CurentGuideSmallStep = LanternGuideSmallStep.SingleMainStory;

        /// <summary>
        /// 这个区域的简要信息，没有时为空
        /// </summary>
        public static LanternZoneBriefInfo GetZoneBriefInfoByIndex(byte zoneIndex)
        {
            for (int i = 0; i < s_ZoneBriefInfos.Count; i++)
            {
                if (s_ZoneBriefInfos[i] != null && s_ZoneBriefInfos[i].m_ZoneIndex == zoneIndex)
                {
                    return s_ZoneBriefInfos[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 当前的引导小步骤（No message or table gives the guide's progress: it starts at the first
        /// step each run.）
        /// </summary>
        public static LanternGuideSmallStep CurentGuideSmallStep
        {
            get { return s_CurentGuideSmallStep; }
        }

        /// <summary>
        /// 体力提醒的条数
        /// </summary>
        public static int AlertCount
        {
            // No message of the first commit carries the vitality alerts.
            get { return 0; }
        }

        /// <summary>
        /// 引导进到下一步，最后停在Finish
        /// </summary>
        public static void Go2NextGuide()
        {
            if (s_CurentGuideSmallStep < LanternGuideSmallStep.Finish)
            {
                s_CurentGuideSmallStep++;
            }
        }

        /// <summary>
        /// 这一大步的引导都做完了：单人引导的小步骤都已过去
        /// </summary>
        public static bool HasFinishedTargetGuide(ELanternGuideBigStep bigStep)
        {
            if (bigStep == ELanternGuideBigStep.Single)
            {
                return s_CurentGuideSmallStep > LanternGuideSmallStep.SingleChooseLv;
            }
            return true;
        }

        /// <summary>
        /// 引导小步骤属于哪一大步
        /// </summary>
        public static ELanternGuideBigStep GetBigStep(LanternGuideSmallStep smallStep)
        {
            if (smallStep == LanternGuideSmallStep.SingleMainStory || smallStep == LanternGuideSmallStep.SingleChooseLv)
            {
                return ELanternGuideBigStep.Single;
            }
            return ELanternGuideBigStep.None;
        }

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
