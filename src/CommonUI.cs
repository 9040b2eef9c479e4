/*
 * Loads the title prefab from Resources on first access and keeps it, so callers instantiate
 * copies from it.
 */
using UnityEngine;

/// <summary>
/// 角色头顶等处共用的界面预设的源，第一次用到时从Resources/UI下加载，使用时再实例化
/// </summary>
public static class CommonUI
{
    private static ChildTitle s_ChildTitle = null;

    /// <summary>
    /// 孩子头顶的名字标题
    /// </summary>
    public static ChildTitle ChildTitle
    {
        get
        {
            // A failed load, or a prefab without ChildTitle, leaves null, so the next access loads
            // again.
            if (s_ChildTitle == null)
            {
                GameObject source = Resources.Load("UI/ChildTitle", typeof(GameObject)) as GameObject;
                s_ChildTitle = source != null ? source.GetComponent<ChildTitle>() : null;
            }
            return s_ChildTitle;
        }
    }
}
