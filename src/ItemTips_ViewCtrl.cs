using UnityEngine;

/// <summary>
/// The tip of an item in a bag grid: its text goes into the tip on the item's right (items of the
/// first column) or on its left (the others), and ShowTips shows the side last set. HideTips hides
/// both.
/// </summary>
public class ItemTips_ViewCtrl : MonoBehaviour
{
    [SerializeField]
    private GameObject m_RightTips;
    [SerializeField]
    private UILabel m_RightLabel;
    [SerializeField]
    private GameObject m_LeftTips;
    [SerializeField]
    private UILabel m_LeftLabel;

    private GameObject m_CurTips;

    public void SetRightTips(string tips)
    {
        SetTips(m_RightTips, m_RightLabel, tips);
    }

    public void SetLeftTips(string tips)
    {
        SetTips(m_LeftTips, m_LeftLabel, tips);
    }

    public void ShowTips()
    {
        if (m_CurTips != null)
        {
            m_CurTips.SetActive(true);
        }
    }

    public void HideTips()
    {
        UIUtils.SetActive(m_RightTips, false);
        UIUtils.SetActive(m_LeftTips, false);
    }

    private void SetTips(GameObject side, UILabel label, string tips)
    {
        HideTips();
        if (label != null)
        {
            label.text = tips;
        }
        m_CurTips = side;
    }
}
