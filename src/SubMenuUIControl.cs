using UnityEngine;
using LoveDance.Client.Common;

/// <summary>
/// A drop-down menu of category buttons: button i stands for the category byte i, and is enabled
/// when the owner says that category has something to show.
/// </summary>
public class SubMenuUIControl : MonoBehaviour
{
    [SerializeField]
    private UIImageButton[] m_Buttons;

    public void InitData(CallbackReturn<bool, byte> getBtnState)
    {
        if (m_Buttons == null || getBtnState == null)
        {
            return;
        }
        for (int i = 0; i < m_Buttons.Length; i++)
        {
            UIUtils.SetEnable(m_Buttons[i], getBtnState((byte)i));
        }
    }
}
