using UnityEngine;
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
}
