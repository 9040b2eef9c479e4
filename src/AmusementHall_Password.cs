/*
 * Stores the room id given by InitPwd. On confirm it either rejects a password containing Chinese
 * characters with a tip, keeping the panel open, or sends the enter-room request through the
 * control and hides itself.
 */
using UnityEngine;

using LoveDance.Client.Common;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Tips;

/// <summary>
/// 房间密码
/// </summary>
public class AmusementHall_Password : MonoBehaviour
{
    /// <summary>
    /// 控制
    /// </summary>
    [SerializeField]
    private AmusementHall_Control m_Control;

    /// <summary>
    /// 输入框
    /// </summary>
    [SerializeField]
    private UIInput m_InputPwd;

    /// <summary>
    /// 房间ID
    /// </summary>
    private uint m_RoomId;

    /// <summary>
    /// 初始化密码
    /// </summary>
    public void InitPwd(uint roomId)
    {
        // The id stays until the next InitPwd, which the control calls each time the server asks
        // for a password.
        m_RoomId = roomId;
        m_InputPwd.text = string.Empty;
    }

    /// <summary>
    /// 确认密码
    /// </summary>
    private void OnClickConfirmBtn()
    {
        if (CommonFunc.HasChinese(m_InputPwd.text))
        {
            string msgContent = SystemTips.GetTipsContent("Login_RegChinesePwd");
            TipsBoxMgr.ShowOKTipsBox(msgContent);
            // Returning here keeps the panel open so the player can retype the password.
            return;
        }

        m_Control.RequestEnterRoom(m_RoomId, m_InputPwd.text);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 取消密码
    /// </summary>
    private void OnClickCancelBtn()
    {
        gameObject.SetActive(false);
    }
}
