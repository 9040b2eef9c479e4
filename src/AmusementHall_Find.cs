using UnityEngine;

using LoveDance.Client.Data.Amusement;
using LoveDance.Client.Loader;
/// <summary>
/// 娱乐场查找房间
/// </summary>
public class AmusementHall_Find : MonoBehaviour
{
    /// <summary>
    /// 控制
    /// </summary>
    [SerializeField]
    private AmusementHall_Control m_Control;

    /// <summary>
    /// 输入房间ID
    /// </summary>
    [SerializeField]
    private UIInput m_InputRoomId;

    /// <summary>
    /// 初始化查讯房间
    /// </summary>
    public void InitFind()
    {
        m_InputRoomId.text = string.Empty;
    }

    /// <summary>
    /// 确定查询房间
    /// </summary>
    private void OnClickFindBtn()
    {
        // 请求进入房间
        uint uRoomID;
        // Input that does not parse as a uint, such as empty text, a negative number or letters,
        // sends nothing and closes the dialog silently.
        bool bResult = uint.TryParse(m_InputRoomId.text, out uRoomID);
        if (bResult)
        {
            m_Control.RequestTryEnterRoomNormal(uRoomID);
        }
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 取消查询房间
    /// </summary>
    private void OnClickCloseBtn()
    {
        gameObject.SetActive(false);
    }
}
