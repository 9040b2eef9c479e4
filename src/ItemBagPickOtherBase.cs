using UnityEngine;

/// <summary>
/// 道具库选取界面中打开者自己的面板：用打开者的数据（ItemBagPickParam.m_OtherData）显示，
/// 选中道具时得到通知；MainCtrl是它所在的选取界面
/// </summary>
public abstract class ItemBagPickOtherBase : MonoBehaviour
{
    /// <summary>
    /// 所在的道具库选取界面（父物体上），没有时为null
    /// </summary>
    public UIItemBagPickGrid MainCtrl
    {
        get { return GetComponentInParent<UIItemBagPickGrid>(); }
    }

    /// <summary>
    /// 用打开者的数据显示
    /// </summary>
    public abstract void OnShow(object data);

    /// <summary>
    /// 选取界面中选中了一件道具
    /// </summary>
    public virtual void OnSelectItem()
    {
    }

    protected virtual void OnDisable()
    {
    }
}
