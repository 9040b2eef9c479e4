/*
 * Lists the jump targets an item tip can offer and the record parsed for each jump entry.
 */
using UnityEngine;
using LoveDance.Client.Common;

public enum EItemTips_jump : byte
{
    None = 0,
    JumpToMall = 1,
    JumpToActivity = 2,
    JumpToQuest = 3,
    JumpToMagicArry = 4,
    JumpToClothesDecompose = 5,
    JumpToStarMentor = 6,
    JumpToStarFollow = 7,
    JumpToLantern = 8,
    JumpToChildExplore = 9,
    /// <summary>
    /// Max is the upper bound used in the parse range check.
    /// </summary>
    Max,
}

/// <summary>
/// 物品给出途径的跳转数据
/// </summary>
public class ItemTips_jumpData
{
    public EItemTips_jump    m_target;
    public int        m_subParam;
    public int        m_thirdParam;
    public string     m_ExtraData;

    public UIFlag m_preWnd;
    public UIFlag[] m_hideWnd;
    /// <summary>
    /// Example: target 2 with sub-parameter 5 gives "jump-2-5". The third parameter is appended
    /// only when the sub-parameter is nonzero, so sub 0 with third 3 gives "jump-2".
    /// </summary>
    public string GetTitleKey()
    {
        string title = string.Empty;
        title = "jump-" + (int)m_target;
        if (m_subParam != 0)
        {
            title += "-" + m_subParam;
            if (m_thirdParam != 0)
            {
                title += "-" + m_thirdParam;
            }
        }
        return title;
    }
}
