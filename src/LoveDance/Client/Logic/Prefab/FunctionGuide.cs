/*
 * Drives a single guide overlay made of four parts: a dialog with text and buttons, a blocking
 * layer, and one marker (arrow, finger or long-press finger) that is reparented under the UI
 * element it points at. Every Show method first calls Detach. Detach hides the dialog and blocking
 * layer, takes back any attached marker and forgets the handler, so one guide replaces the last.
 * The button callbacks copy the handler before detaching, then report continue or stop to it.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Guide;

namespace LoveDance.Client.Logic.Prefab
{
    /// <summary>
    /// 功能引导：对话框显示引导文字（继续、停止按钮交给IFunctionHandler），
    /// 箭头或手指指向引导入口。同一时间只有一个箭头或手指
    /// </summary>
    public class FunctionGuide : MonoBehaviour
    {
        [SerializeField]
        private GameObject m_Dialog = null;
        [SerializeField]
        private UILabel m_TipsLabel = null;
        [SerializeField]
        private UIButtonMessage m_ContinueButton = null;
        [SerializeField]
        private UIButtonMessage m_StopButton = null;
        [SerializeField]
        private GameObject m_Arrow = null;
        [SerializeField]
        private GameObject m_Finger = null;
        [SerializeField]
        private GameObject m_LongPressFinger = null;
        [SerializeField]
        private GameObject m_Blocking = null;

        /// <summary>
        /// The dialog's prefab position, read in Awake. Offsets are always added to this base, so
        /// offsets from successive guides do not pile up.
        /// </summary>
        private Vector3 m_DialogPos = Vector3.zero;
        private IFunctionHandler m_Handler = null;
        /// <summary>
        /// The marker currently parented under a target, or null. Attach sets it and
        /// DettachGuideArrow clears it.
        /// </summary>
        private GameObject m_Marker = null;

        void Awake()
        {
            // Read before anything moves the dialog, which is why it is taken in Awake.
            m_DialogPos = m_Dialog.transform.localPosition;
            m_Dialog.SetActive(false);
            m_Arrow.SetActive(false);
            m_Finger.SetActive(false);
            m_LongPressFinger.SetActive(false);
            m_Blocking.SetActive(false);
        }

        public void ShowGuide(string tips, bool canStop, IFunctionHandler handler, string addTxt, bool useOwnOffset, Vector3 offset)
        {
            Detach();
            ShowDialog(tips, canStop, handler, addTxt, useOwnOffset, offset);
        }

        public void ShowGuideWithArrow(string tips, bool canStop, IFunctionHandler handler, Transform target, GuideArrowDir dir, GameLayer layer,
            string addTxt, bool useOwnOffset, Vector3 offset, bool showBlocking, Vector3 arrowOffset)
        {
            Detach();
            ShowDialog(tips, canStop, handler, addTxt, useOwnOffset, offset);
            Attach(m_Arrow, target, dir, layer, arrowOffset);
            // Detach has just turned blocking off, so the flag given here alone decides it for
            // this guide.
            m_Blocking.SetActive(showBlocking);
        }

        public void ShowGuideWithFinger(string tips, bool canStop, IFunctionHandler handler, Transform target, Vector3 tl, Vector3 br,
            GuideArrowDir dir, GameLayer layer, bool useOwnOffset, Vector3 offset)
        {
            Detach();
            ShowDialog(tips, canStop, handler, null, useOwnOffset, offset);
            Attach(m_Finger, target, dir, layer, Vector3.zero);
        }

        public void ShowGuideWithLongPress(string tips, bool canStop, IFunctionHandler handler, Transform target, Vector3 tl, Vector3 br,
            GuideArrowDir dir, GameLayer layer, bool useOwnOffset, Vector3 offset)
        {
            Detach();
            ShowDialog(tips, canStop, handler, null, useOwnOffset, offset);
            Attach(m_LongPressFinger, target, dir, layer, Vector3.zero);
        }

        /// <summary>
        /// 战斗中的引导：只有指向入口的箭头，没有对话框
        /// </summary>
        public void ShowGuideWithArrowInBlocking(string tips, bool canStop, IFunctionHandler handler, Transform target, Vector3 tl, Vector3 br,
            GuideArrowDir dir, GameLayer layer, bool useOwnOffset, Vector3 offset)
        {
            Detach();
            m_Handler = handler;
            // With no dialog, the offset otherwise used for the dialog becomes the arrow's local
            // position on its target.
            Attach(m_Arrow, target, dir, layer, useOwnOffset ? offset : Vector3.zero);
            m_Blocking.SetActive(true);
        }

        /// <summary>
        /// 收起对话框，箭头或手指从引导入口上取下
        /// </summary>
        public void Detach()
        {
            m_Dialog.SetActive(false);
            m_Blocking.SetActive(false);
            DettachGuideArrow();
            // With the handler cleared, button clicks report to nothing until a Show method sets a
            // handler again.
            m_Handler = null;
        }

        /// <summary>
        /// Takes the arrow or finger back from its target and hides it; the dialog stays.
        /// </summary>
        public void DettachGuideArrow()
        {
            if (m_Marker != null)
            {
                // Reparenting back under this object keeps the marker alive. If it were left under
                // the target, it would be destroyed along with that UI element.
                m_Marker.transform.parent = transform;
                m_Marker.SetActive(false);
                m_Marker = null;
            }
        }

        void OnClickContinue()
        {
            // The handler is copied first because Detach clears m_Handler. The callback therefore
            // runs with the guide already hidden, so it can start the next guide right away.
            IFunctionHandler handler = m_Handler;
            Detach();
            if (handler != null)
            {
                handler.OnGuideContinue();
            }
        }

        void OnClickStop()
        {
            IFunctionHandler handler = m_Handler;
            Detach();
            if (handler != null)
            {
                handler.OnGuideStop();
            }
        }

        private void ShowDialog(string tips, bool canStop, IFunctionHandler handler, string addTxt, bool useOwnOffset, Vector3 offset)
        {
            m_Handler = handler;
            // Extra text is appended directly after the tips. For example, tips "Tap here" with
            // addTxt " (1/3)" shows "Tap here (1/3)".
            m_TipsLabel.text = string.IsNullOrEmpty(addTxt) ? tips : tips + addTxt;
            m_StopButton.gameObject.SetActive(canStop);
            // The offset is relative to the stored prefab position. For example, a base of
            // (0,100,0) with offset (50,0,0) places the dialog at (50,100,0).
            m_Dialog.transform.localPosition = useOwnOffset ? m_DialogPos + offset : m_DialogPos;
            m_Dialog.SetActive(true);
        }

        private void Attach(GameObject marker, Transform target, GuideArrowDir dir, GameLayer layer, Vector3 localOffset)
        {
            // With no target, the marker stays hidden and m_Marker stays null, so only the dialog
            // shows.
            if (target == null)
            {
                return;
            }
            m_Marker = marker;
            marker.transform.parent = target;
            marker.transform.localPosition = localOffset;
            // 箭头原本指向右边（L2R），按方向绕z轴转过去
            float angle = 0f;
            if (dir == GuideArrowDir.R2L)
            {
                angle = 180f;
            }
            else if (dir == GuideArrowDir.T2B)
            {
                angle = -90f;
            }
            else if (dir == GuideArrowDir.B2T)
            {
                angle = 90f;
            }
            // For example, T2B gives -90°, turning the rightward arrow to point down. Any
            // direction not listed above keeps 0°.
            marker.transform.localRotation = Quaternion.Euler(0f, 0f, angle);
            if (layer != GameLayer.NONE)
            {
                CommonFunc.SetLayer(marker, layer, true);
            }
            marker.SetActive(true);
        }
    }
}
