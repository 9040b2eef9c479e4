using UnityEngine;
using LoveDance.Client.Data.LWStar;

/// <summary>
/// A privilege's face: its name, and its use count unless the owner shows that itself.
/// </summary>
public class UILWStar_PrivilegeBaseCtrl : MonoBehaviour
{
    [SerializeField]
    private UILabel m_LabelName;
    [SerializeField]
    private UILabel m_LabelUseTimes;

    public void InitUI(CLWStarPrivilegeInfo privilegeInfo, bool showUseTimes)
    {
        if (privilegeInfo == null)
        {
            return;
        }
        UIUtils.LabelShow(m_LabelName, privilegeInfo.Name);
        UIUtils.SetActive(m_LabelUseTimes, showUseTimes);
        if (showUseTimes)
        {
            UIUtils.LabelShow(m_LabelUseTimes, privilegeInfo.UseTimes);
        }
    }
}
