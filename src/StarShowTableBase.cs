/*
 * Base class for star-show tab pages. Each subclass carries a tab type set in the inspector and
 * must implement OnShow with an untyped payload, while OnHide does nothing unless it is
 * overridden.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Common.Messengers;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Logic.Prefab;
using LoveDance.Client.Logic.StarShow;
using LoveDance.Client.Network;
using LoveDance.Client.Data.Tips;

/// <summary>
/// 明星秀Tab继承类
/// </summary>
public abstract class StarShowTableBase : NetMonoBehaviour
{
    [SerializeField]
    private StarShowTabType m_TabType;

    public StarShowTabType TabType { get { return m_TabType; } }

    /// <summary>
    /// 显示数据
    /// </summary>
    public abstract void OnShow(object data);

    /// <summary>
    /// 隐藏数据
    /// </summary>
    public virtual void OnHide()
    {

    }
}
