/*
 * Counts play time toward a prompt asking the account to bind a phone. While LegalizeNeedTiming is
 * true, UpdateLegalizeTips adds each frame's deltaTime. Once the total reaches LegalizeTipsTime,
 * timing stops and LegalizeNeedShow is set. Only if the world UI is showing does a
 * SHOW_LEGALIZE_BOX event go out, carrying the tip text and OpenLegalizePage as its callback.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Prefab;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Common.Messengers;

namespace LoveDance.Client.Logic.OldUserLegalize
{
    // 该类需要DataManager管理
    // 目前该类与数据管理类合二为一
    public class OldUserLegalizeData
    {
        // 倒计时时间（超过这时间后弹出“给你的帐号绑定手机吧”）
        static float m_LegalizeCountDownTime = 0;
        static float m_LegalizeTipsTime;
        static bool m_LegalizeNeedTiming;
        static bool m_LegalizeNeedShow;

        public static bool LegalizeNeedTiming
        {
            get { return m_LegalizeNeedTiming; }
            set { m_LegalizeNeedTiming = value; }
        }

        public static bool LegalizeNeedShow
        {
            get { return m_LegalizeNeedShow; }
            set { m_LegalizeNeedShow = value; }
        }

        public static float LegalizeTipsTime
        {
            get { return m_LegalizeTipsTime; }
            set { m_LegalizeTipsTime = value; }
        }

        /// <summary>
        /// 游戏世界场景中更新
        /// </summary>
        /// <param name="deltaTime"></param>
        public static void UpdateLegalizeTips(float deltaTime)
        {
            if( m_LegalizeNeedTiming )
            {
                // The counter is only zeroed by ClearData, so with LegalizeTipsTime at 0, or with
                // a counter already past the threshold, timing fires on the very next update.
                m_LegalizeCountDownTime += deltaTime;
                if( m_LegalizeCountDownTime >= LegalizeTipsTime )
                {
                    m_LegalizeNeedTiming = false;
                    m_LegalizeNeedShow = true;

                    // Outside the world UI no event is sent, and LegalizeNeedShow stays true for
                    // other code to act on.
                    if( CommonLogicData.UnityLogic.IsUIShowing(UIFlag.ui_world) )
                    {
                        Messenger<string, Callback>.Broadcast("SHOW_LEGALIZE_BOX", GetTips(), OpenLegalizePage);
                    }
                }
            }
        }

        public static string GetTips()
        {
            string content = SystemTips.GetTipsContent("LegalizeTipsContent");
            return content;
        }

        public static void OpenLegalizePage()
        {
            // Does nothing when no sender has been assigned to CommonValue.SendVisitorBindMessage.
            if( CommonValue.SendVisitorBindMessage != null )
            {
                CommonValue.SendVisitorBindMessage();
            }
        }

        public static void ClearData()
        {
            m_LegalizeCountDownTime = 0;
            m_LegalizeTipsTime = 0;
            m_LegalizeNeedTiming = false;
            m_LegalizeNeedShow = false;

        }


    }
}
