/*
 * A tab button for the special discount window. OnClickTab, or OnCheckTab when given true, passes
 * the tab's type to SpecialDiscountControl.OnCheckTab; false is ignored. SetTips shows or hides
 * the badge object, and SpecialDiscountControl.RefreshTabTips calls it.
 */
using UnityEngine;
using LoveDance.Client.Common;

public class SpecialDiscountTabItem : MonoBehaviour
{
    #region vars
    [SerializeField]
    SpecialDiscountTabType m_TabType;
    [SerializeField]
    SpecialDiscountControl m_MainCtrl;
    [SerializeField]
    GameObject m_GoTips;
    #endregion

    public SpecialDiscountTabType TabType
    {
        get { return m_TabType; }
    }

    #region UI_func
    void Start () 
    {
    }

    private void OnClickTab()
    {
        if(m_MainCtrl != null)
        {
            m_MainCtrl.OnCheckTab(m_TabType);
        }
    }

    private void OnCheckTab(bool isShow)
    {
        if(m_MainCtrl != null 
            && isShow)
        {
            m_MainCtrl.OnCheckTab(m_TabType);
        }
    }

    public void SetTips(bool isShow)
    {
        if (m_GoTips != null)
        {
            m_GoTips.SetActive(isShow);
        }
    }
    #endregion
}
