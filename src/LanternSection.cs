using UnityEngine;
using LoveDance.Client.Common;

/// <summary>
/// The book's section page: the plot's sections (main or themed) over the map (the picture list
/// stays the cover's), with left and right
/// buttons that turn the map's camera: no left button at the first place (Camera1), no right one
/// at the last (Camera3); themed sections have no map to turn.
/// </summary>
public class LanternSection : MonoBehaviour
{
    [SerializeField]
    private GameObject m_GoLeftBtn;
    [SerializeField]
    private GameObject m_GoRightBtn;

    private bool m_IsMainPlot = false;
    private int m_CurCameraDir = 0;

    public void InitSectionList(bool isMainPlot, LanternPictureList pictureList, int cameraDir)
    {
        m_IsMainPlot = isMainPlot;
        m_CurCameraDir = cameraDir;
        CheckLeftRightBtn();
    }

    public void SetCurCameraDir(int cameraDir)
    {
        m_CurCameraDir = cameraDir;
    }

    public void CheckLeftRightBtn()
    {
        UIUtils.SetActive(m_GoLeftBtn, m_IsMainPlot && m_CurCameraDir > (int)LanternCameraDirection.Camera1);
        UIUtils.SetActive(m_GoRightBtn, m_IsMainPlot && m_CurCameraDir < (int)LanternCameraDirection.Camera3);
    }

    /// <summary>
    /// The page goes: its buttons hide.
    /// </summary>
    public void ClearSectionList()
    {
        m_CurCameraDir = 0;
        UIUtils.SetActive(m_GoLeftBtn, false);
        UIUtils.SetActive(m_GoRightBtn, false);
    }
}
