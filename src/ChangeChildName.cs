using UnityEngine;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Child;

/// <summary>
/// 给孩子改名的面板，打开时填入孩子现在的名字
/// </summary>
public class ChangeChildName : MonoBehaviour
{
    [SerializeField]
    private UIInput m_NameInput = null;

    private ChildAttr m_ChildAttr = null;

    public ChildAttr CurrentAttr
    {
        get { return m_ChildAttr; }
    }

    public void InitChangeName(ChildAttr childAttr)
    {
        m_ChildAttr = childAttr;
        if (m_NameInput != null && childAttr != null)
        {
            m_NameInput.text = childAttr.StrChildName;
        }
    }

    /// <summary>
    /// Asks the server to give the child the name typed; its answer (the child's operate part)
    /// renames the child and hides the panel.
    /// </summary>
    void OnClickConfirm()
    {
        if (m_ChildAttr != null && m_NameInput != null)
        {
            GameMsg_C2S_ChangeChildName msg = new GameMsg_C2S_ChangeChildName();
            msg.m_ChildID = m_ChildAttr.ChildID;
            msg.m_strChildName = m_NameInput.text;
            NetworkMgr.SendMsg(msg);
        }
    }

    void OnClickCancel()
    {
        gameObject.SetActive(false);
    }
}
