/*
 * One clickable tab of the star show. A click forwards the tab type to the main controller, and
 * SetState applies either the selected or the unselected look: background scale, pop position,
 * check icon and effect placement. SetTips separately toggles a tips marker.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.StarShow;
using UnityEngine;

/// <summary>
/// 明星秀Tab子项（章鱼须）
/// </summary>
public class StarShowTabItem : MonoBehaviour
{
    [SerializeField]
    private StarShowTabType m_TabType;
    [SerializeField]
    private StarShowCtrl m_MainCtrl;
    [SerializeField]
    private Transform m_TransPop;
    [SerializeField]
    private GameObject m_GoCheckedIcon;
    [SerializeField]
    private GameObject m_GoCheckedEffect;
    [SerializeField]
    private UISprite m_SprBg;
    [SerializeField]
    private GameObject m_GoTips;
    [SerializeField]
    private Vector3 m_CheckScale = Vector3.one;
    [SerializeField]
    private Vector3 m_UnCheckScale = Vector3.one;
    [SerializeField]
    private Vector3 m_CheckPos = Vector3.zero;
    [SerializeField]
    private Vector3 m_UnCheckPos = Vector3.zero;
    [SerializeField]
    private Vector3 m_EffectOffset = Vector3.zero;

    public StarShowTabType TabType { get { return m_TabType; } }

    /// <summary>
    /// The item does not change its own state here; selection is left to m_MainCtrl.
    /// </summary>
    void OnClick()
    {
        if (m_MainCtrl != null)
        {
            m_MainCtrl.OnCheckTab(m_TabType);
        }
    }

    /// <summary>
    /// 设置选中状态
    /// </summary>
    /// <param name="check"></param>
    public void SetState(bool check)
    {
        // A tab that is not active in the hierarchy keeps its previous look until SetState is
        // called again while it is active.
        if (this.gameObject.activeInHierarchy)
        {
            if (m_SprBg != null)
            {
                this.m_SprBg.transform.localScale = check ? m_CheckScale : m_UnCheckScale;
            }
            if (this.m_TransPop != null)
            {
                this.m_TransPop.localPosition = check ? m_CheckPos : m_UnCheckPos;
            }
            if (this.m_GoCheckedIcon != null)
            {
                this.m_GoCheckedIcon.SetActive(check);
            }
            // The effect is moved under the checked tab and left there on uncheck, so an effect
            // shared by several tabs stays under the last one checked.
            if (this.m_GoCheckedEffect != null && check)
            {
                this.m_GoCheckedEffect.transform.parent = this.transform;
                this.m_GoCheckedEffect.transform.localPosition = m_EffectOffset;
            }
        }
    }

    public void SetTips(bool isShow)
    {
        if (this.m_GoTips != null)
        {
            this.m_GoTips.SetActive(isShow);
        }
    }
}
