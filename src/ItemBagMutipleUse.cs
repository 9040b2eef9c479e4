/*
 * The panel holds the count that its opener reads. InitData sets the limit and resets the field,
 * ConfirmInput clamps the field into ItemCount, and cancelling zeroes ItemCount and hides the
 * panel.
 */
using LoveDance.Client.Network.Item;
using UnityEngine;

/// <summary>
/// 批量使用物品的面板：显示物品和提示，在输入框里填使用的数量（1到可用的数量），确定后由打开它的界面读ItemCount
/// </summary>
public class ItemBagMutipleUse : MonoBehaviour
{
    [SerializeField]
    private UILabel m_TitleLabel;
    [SerializeField]
    private UILabel m_NameLabel;
    [SerializeField]
    private UILabel m_BtnLabel;
    [SerializeField]
    private UIInput m_CountInput;

    private int m_MaxCount = 0;
    private int m_ItemCount = 0;

    /// <summary>
    /// 确定使用的数量，ConfirmInput之后才是输入框里的数
    /// </summary>
    public int ItemCount
    {
        get { return m_ItemCount; }
    }

    public void InitData(string btnName, int maxCount, CItemBase item)
    {
        InitData(btnName, maxCount, item, null);
    }

    /// <summary>
    /// 打开时数量为1；title为空时显示物品名
    /// </summary>
    public void InitData(string btnName, int maxCount, CItemBase item, string title)
    {
        m_MaxCount = maxCount;
        // A limit of zero or less opens the panel at 0 instead of 1.
        m_ItemCount = maxCount > 0 ? 1 : 0;

        string itemName = (item != null && item.ItemInfo != null) ? item.ItemInfo.m_strName : string.Empty;
        UIUtils.LabelShow(m_BtnLabel, btnName);
        UIUtils.LabelShow(m_NameLabel, itemName);
        UIUtils.LabelShow(m_TitleLabel, string.IsNullOrEmpty(title) ? itemName : title);
        if (m_CountInput != null)
        {
            m_CountInput.text = m_ItemCount.ToString();
        }
    }

    /// <summary>
    /// 读输入框：不是数字时为0，超过可用数量时为可用数量
    /// </summary>
    public void ConfirmInput()
    {
        int count = 0;
        // A missing input field, text that is not a number and a negative number all become 0.
        if (m_CountInput == null || !int.TryParse(m_CountInput.text, out count) || count < 0)
        {
            count = 0;
        }
        // For example, a limit of 5 with 12 typed in gives 5.
        if (count > m_MaxCount)
        {
            count = m_MaxCount;
        }
        m_ItemCount = count;
        if (m_CountInput != null)
        {
            // The clamped value is written back so the field shows the count that will be used.
            m_CountInput.text = m_ItemCount.ToString();
        }
    }

    public void OnCancelClick()
    {
        // Zeroing the count lets an opener that reads ItemCount after cancel see that nothing is
        // to be used.
        m_ItemCount = 0;
        gameObject.SetActive(false);
    }
}
