using System.Collections.Generic;

using UnityEngine;

using LoveDance.Client.Common;
using LoveDance.Client.Data.Selection;
using LoveDance.Client.Logic;
using LoveDance.Client.Network;

/// <summary>
/// One reward row of a ranking's rules page: the rank, then the money, the bind coin and the items
/// the player's sex gets, one goods cell each; cells left over are hidden.
/// </summary>
public class RankingRewardItem : MonoBehaviour
{
    [SerializeField]
    private UILabel m_LblRank = null;

    [SerializeField]
    private GlobUI_GoodsItem[] m_RewardItems = null;

    public void InitItem(SelectionRankingRewardInfo info)
    {
        if (info == null)
        {
            return;
        }

        UIUtils.LabelShow<ushort>(m_LblRank, info.Rank);

        List<object> rewards = new List<object>();
        if (info.m_Money > 0)
        {
            rewards.Add(new NumericalInfoImpl(ItemNumerical_Type.Money, info.m_Money));
        }
        if (info.m_nBindMBill > 0)
        {
            rewards.Add(new NumericalInfoImpl(ItemNumerical_Type.MBCoin, info.m_nBindMBill));
        }
        List<RewardItemElem> items = CommonLogic.GetMainPlayerSexType() == Sex_Type.Female ? info.ViewFemaleReward : info.ViewMaleReward;
        if (items != null)
        {
            for (int i = 0; i < items.Count; i++)
            {
                rewards.Add(items[i]);
            }
        }

        if (m_RewardItems != null)
        {
            for (int i = 0; i < m_RewardItems.Length; i++)
            {
                bool show = i < rewards.Count;
                UIUtils.SetActive(m_RewardItems[i], show);
                if (show)
                {
                    m_RewardItems[i].InitGlobItem(rewards[i]);
                }
            }
        }
    }
}
