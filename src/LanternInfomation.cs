using UnityEngine;

/// <summary>
/// The lantern world's info bar: the main plot's info or the themed plot's, shown on the section
/// page and hidden on the book's cover.
/// </summary>
public class LanternInfomation : MonoBehaviour
{
    [SerializeField]
    private GameObject m_GoMainPlotInfo;
    [SerializeField]
    private GameObject m_GoThemedInfo;

    public void InitToHide()
    {
        UIUtils.SetActive(m_GoMainPlotInfo, false);
        UIUtils.SetActive(m_GoThemedInfo, false);
    }

    public void InitLanternInfo(bool isMainPlot)
    {
        UIUtils.SetActive(m_GoMainPlotInfo, isMainPlot);
        UIUtils.SetActive(m_GoThemedInfo, !isMainPlot);
    }
}
