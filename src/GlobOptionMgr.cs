/*
 * Pops up a list of option buttons next to a target transform, with a blocking layer behind it,
 * and sends clicks to handlers registered per option type. Callers register execute, visibility
 * and enabled-state handlers keyed by each item's OptionType byte, then call ShowOption.
 * ShowOption asks those handlers about every item, lays out the visible ones, sizes the background
 * from their count, and keeps the panel on screen between two bound markers. Clicking an item, or
 * OnClickBack, hides the panel and calls the hide callback stored by the last ShowOption.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Common;

public class GlobOptionMgr : MonoBehaviour
{
    #region Inspector
    [SerializeField]
    private GlobOptionItemBase[] m_OptionArr;
    [SerializeField]
    private GameObject m_GoOptionContent;
    [SerializeField]
    private GameObject m_GoBlocking;
    [SerializeField]
    private UISprite m_SprBg;
    [SerializeField]
    private UIGrid m_Grid;
    [SerializeField]
    private Camera m_Camera;
    [SerializeField]
    private Transform m_TransTLBound;
    [SerializeField]
    private Transform m_TransBRBound;
    [SerializeField]
    private Vector4 m_Padding = Vector4.zero;
    #endregion

    /// <summary>
    /// Execute handlers per option type. Registering a second handler for the same type combines
    /// the delegates, so one click runs all of them in registration order.
    /// </summary>
    private Dictionary<byte, Callback> m_OptionExecuteHandleDic;
    /// <summary>
    /// Visibility handlers per option type. A type with no handler counts as visible, and only the
    /// first handler registered for a type is kept.
    /// </summary>
    private Dictionary<byte, CallbackReturn<bool>> m_OptionActiveHandleDic;
    /// <summary>
    /// Enabled-state handlers per option type, whose result is passed to ShowItem. A type with no
    /// handler counts as enabled, and only the first registration per type is kept.
    /// </summary>
    private Dictionary<byte, CallbackReturn<bool>> m_OptionEnableHandleDic;
    /// <summary>
    /// Set on every ShowOption and invoked by HideOption, so a later ShowOption replaces the
    /// earlier caller's callback.
    /// </summary>
    private Callback m_OnHideCallback;

    /// <summary>
    /// Items are shown first because their count drives the background size and the clamping in
    /// CalcPosition. The content and blocking objects are activated only after positioning.
    /// </summary>
    public void ShowOption(Transform transTarget, Callback onHide)
    {
        m_OnHideCallback = onHide;
        byte showCount = ShowOptionItems();
        CalcPosition(showCount, transTarget);

        if (m_GoOptionContent != null)
            m_GoOptionContent.gameObject.SetActive(true);
        if (m_GoBlocking != null)
            m_GoBlocking.gameObject.SetActive(true);
    }

    /// <summary>
    /// The dictionary is created on first registration, so each handler table stays null until
    /// something registers into it.
    /// </summary>
    public void RegistExecuteHandle(byte type,Callback cb)
    {
        if (m_OptionExecuteHandleDic == null)
            m_OptionExecuteHandleDic = new Dictionary<byte, Callback>();
        if (m_OptionExecuteHandleDic.ContainsKey(type))
            m_OptionExecuteHandleDic[type] += cb;
        else
            m_OptionExecuteHandleDic.Add(type, cb);
    }
    /// <summary>
    /// A later call for a type that is already registered is ignored rather than replacing the
    /// handler.
    /// </summary>
    public void RegistActiveHandle(byte type, CallbackReturn<bool> cb)
    {
        if (m_OptionActiveHandleDic == null)
            m_OptionActiveHandleDic = new Dictionary<byte, CallbackReturn<bool>>();
        if (!m_OptionActiveHandleDic.ContainsKey(type))
            m_OptionActiveHandleDic.Add(type, cb);
    }
    public void RegistEnableHandle(byte type, CallbackReturn<bool> cb)
    {
        if (m_OptionEnableHandleDic == null)
            m_OptionEnableHandleDic = new Dictionary<byte, CallbackReturn<bool>>();
        if (!m_OptionEnableHandleDic.ContainsKey(type))
            m_OptionEnableHandleDic.Add(type, cb);
    }

    private void OnClickBack()
    {
        HideOption();
    }

    /// <summary>
    /// The panel is hidden whether or not a handler exists for the type, and only after the
    /// handlers have run.
    /// </summary>
    private void OnClickOption(byte type)
    {
        if (m_OptionExecuteHandleDic != null && m_OptionExecuteHandleDic.ContainsKey(type))
        {
            m_OptionExecuteHandleDic[type]();
        }
        HideOption();

    }

    #region Position

    /// <summary>
    /// Derives the panel size from the grid cell size and the item count. It then moves the content
    /// so it starts at the target's screen point but stays inside the screen rectangle spanned by
    /// m_TransTLBound and m_TransBRBound. With no grid, width and height stay 0 and only the
    /// padding sizes the background.
    /// </summary>
    private void CalcPosition(byte showCount, Transform transTarget)
    {
        float height = 0f;
        float width = 0f;
        if (m_Grid != null)
        {
            height = m_Grid.cellHeight * showCount;
            width = m_Grid.cellWidth;
            // Padding is read as x top, y right, z bottom, w left, and the grid is placed half a
            // cell in from the top-left corner. Example: a 120 by 40 cell with padding (10,5,10,5)
            // puts the grid at (65, -50).
            m_Grid.transform.localPosition = new Vector3(width / 2 + m_Padding.w, -m_Grid.cellHeight / 2 - m_Padding.x);
        }

        // Continuing the example with 3 items, height is 120, so the background scale is (130,
        // 140, 1).
        Vector3 localScale = new Vector3(width + m_Padding.y + m_Padding.w, height + m_Padding.x + m_Padding.z, 1f);
        if (m_SprBg != null)
            m_SprBg.transform.localScale = localScale;
        if (m_Camera != null && m_GoOptionContent!=null)
        {
            Vector3 stLeftTop = m_Camera.WorldToScreenPoint(m_TransTLBound.position);
            Vector3 stRightDown = m_Camera.WorldToScreenPoint(m_TransBRBound.position);
            // Offsets the target's local position by the background size in its parent's space.
            // Projecting that point and the target gives screenSub, the panel's width and height
            // on screen, with the panel hanging down and to the right from the target point.
            Vector3 worldTarget = transTarget.localPosition;
            worldTarget.x += localScale.x;
            worldTarget.y += localScale.y;
            Vector3 vTargetLocal = transTarget.parent.TransformPoint(worldTarget);
            vTargetLocal.z = 0f;

            Vector3 targetPoint = transTarget.position;
            targetPoint.z = 0f;
            Vector3 targetScreenPoint = m_Camera.WorldToScreenPoint(targetPoint);
            Vector3 screenSub = m_Camera.WorldToScreenPoint(vTargetLocal) - targetScreenPoint;

            // If the panel is taller than the bound rectangle, it is centred on it. Example: top
            // 700, bottom 100 and height 800 give y = 800, so 100 sticks out on each side.
            // Otherwise the top edge is pulled down to the upper bound, or the panel is raised
            // until its bottom edge sits on the lower bound.
            if (stLeftTop.y - stRightDown.y < screenSub.y)
                targetScreenPoint.y = (stLeftTop.y + stRightDown.y + screenSub.y) / 2;
            else
            {
                if (targetScreenPoint.y > stLeftTop.y)
                    targetScreenPoint.y = stLeftTop.y;
                else
                {
                    // Example: a bottom bound of 100, panel height 200 and target y 250 give a
                    // bottom edge of 50, so y becomes 300.
                    if (targetScreenPoint.y - screenSub.y < stRightDown.y)
                        targetScreenPoint.y = stRightDown.y + screenSub.y;
                }
            }
            // Horizontally the left bound wins: the point is moved right to the left bound, or
            // else moved left until the right edge fits. No centring is done when the panel is
            // wider than the bounds.
            if (targetScreenPoint.x < stLeftTop.x)
            {
                targetScreenPoint.x = stLeftTop.x;
            }
            else
            {
                if (targetScreenPoint.x + screenSub.x > stRightDown.x)
                    targetScreenPoint.x = stRightDown.x - screenSub.x;
            }

            Vector3 worldPosition = m_Camera.ScreenToWorldPoint(targetScreenPoint);
            // Only x and y are taken from the converted point, so the content keeps its current
            // depth.
            Vector3 vcurPos = m_GoOptionContent.transform.position;
            vcurPos.x = worldPosition.x;
            vcurPos.y = worldPosition.y;
            m_GoOptionContent.transform.position = vcurPos;

        }

    }
    #endregion

    #region OptionItem
    /// <summary>
    /// 显示可用的按钮项
    /// </summary>
    /// <returns>可见的按钮个数</returns>
    private byte ShowOptionItems()
    {
        byte showCount = 0;
        if (m_OptionArr != null)
        {
            GlobOptionItemBase optionItem = null;
            bool bActive = true;
            bool bEnable = true;
            byte type = 0;
            for (byte i = 0; i < m_OptionArr.Length; i++)
            {
                optionItem = m_OptionArr[i];

                // Null entries are skipped entirely: they are neither shown nor hidden, and not
                // counted.
                if (optionItem != null)
                {
                    type = optionItem.OptionType;
                   
                    #region Active
                    // Flags are reset for every item, so one item's result does not carry over to
                    // a later type that has no handler.
                    bActive = true;
                    if (m_OptionActiveHandleDic != null && m_OptionActiveHandleDic.ContainsKey(type))
                    {
                        bActive = m_OptionActiveHandleDic[type]();
                    }
                    if (bActive)
                    {
                        #endregion
                       
                        #region Enable
                        bEnable = true;
                        if (m_OptionEnableHandleDic != null && m_OptionEnableHandleDic.ContainsKey(type))
                        {
                            bEnable = m_OptionEnableHandleDic[type]();
                        }
                        #endregion

                        // Disabled items are still shown and counted, so they take a grid cell.
                        // Each shown item gets OnClickOption as its click callback.
                        optionItem.ShowItem(bEnable, OnClickOption);
                        showCount++;
                    }else
                        optionItem.Hide();
                }
            }
        }
        // The grid is flagged for a fresh layout after visibility changes, even when no item is
        // shown.
        if(m_Grid!=null)
         m_Grid.repositionNow = true;

        return showCount;
    }

   

    #endregion

    /// <summary>
    /// The hide callback is kept after being called, so each later HideOption calls it again until
    /// ShowOption replaces it.
    /// </summary>
    private void HideOption()
    {
        if (m_GoOptionContent != null)
            m_GoOptionContent.SetActive(false);
        if (m_GoBlocking != null)
            m_GoBlocking.SetActive(false);
        if (m_OnHideCallback != null)
            m_OnHideCallback();
    }
}
