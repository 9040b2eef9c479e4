using UnityEngine;
using LoveDance.Client.Network.Mall;

/// <summary>
/// One good as a shop cell shows it: the item's name, its price (the discount price when there is
/// one), the precious mark, and a flag the cell's owner may ask for.
/// </summary>
public class MallGoodsItem : MonoBehaviour
{
    [SerializeField]
    private UILabel m_LabelName = null;

    [SerializeField]
    private UILabel m_LabelPrice = null;

    [SerializeField]
    private GameObject m_GoPrecious = null;

    [SerializeField]
    private GameObject m_GoFlag = null;

    private MallGood m_Good = null;

    /// <summary>
    /// Shows the good; no good empties the cell.
    /// </summary>
    public void InitGoodItem(MallGood good, bool showFlag)
    {
        m_Good = good;
        bool hasGood = good != null && good.m_ItemInfo != null;
        m_LabelName.LabelShow(hasGood ? good.m_ItemInfo.m_strName : string.Empty);
        m_LabelPrice.LabelShow(hasGood ? good.ShowPrice.ToString() : string.Empty);
        UIUtils.SetActive(m_GoPrecious, hasGood && good.IsPrecious);
        UIUtils.SetActive(m_GoFlag, hasGood && showFlag);
    }
}
