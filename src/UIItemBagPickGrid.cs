/*
 * Exposes the inspector-set item list control so other parts of the pick window can reach it.
 */
using UnityEngine;

/// <summary>
/// 道具库选取界面：道具列表（ItemCtrl：点中的服饰穿上试穿），和打开者自己的面板（ItemBagPickOtherBase）
/// </summary>
public class UIItemBagPickGrid : MonoBehaviour
{
    [SerializeField]
    private UIItemBagPickGrid_ItemCtrl m_ItemCtrl;

    public UIItemBagPickGrid_ItemCtrl ItemCtrl
    {
        get { return m_ItemCtrl; }
    }
}
