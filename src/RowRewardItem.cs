/*
 * Grid row for one rank reward tier: it shows the rank as a sprite, a number or the tier's
 * description, and fills a nested grid with the tier's money, bound money and items. The generic
 * form accepts any RankReward subtype, and the non-generic subclass fixes it to RankReward itself.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using LoveDance.Client.Common;
using LoveDance.Client.Loader;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic;
using LoveDance.Client.Data;
using LoveDance.Client.Logic.Tips;

public class RowRewardItem<T> : OverlappedItemBase where T : RankReward
{
	[SerializeField] private UISprite m_SprRank = null;
	[SerializeField] private UILabel m_LblRank = null;
	[SerializeField] private OverlappedGrid m_RowGrid = null;
	[SerializeField] private string m_SprRankPrefix = "mxxc_";

	private T m_Reward = default(T);
	private List<object> m_RewardDataList = null;

	public override void InitItem(object data)
	{
		// Data that is not a T leaves the reward null, which RefreshItem logs as an error.
		m_Reward = data as T;
		RefreshItem();
	}

	public override void RefreshItem()
	{
		if(m_Reward != null)
		{
			SetIndex(m_Reward.mLowRank, m_Reward.mHighRank, m_Reward.mRankDesc);
			RefreshItemList();
		}
		else
		{
			Debug.LogError("RowRewardItem< " + typeof(T) + " >.RefreshItem m_Info can not be null");
		}
	}

	public override void DestroyItem()
	{

	}

	public override void SetOverlappedItemCtrl(object ctrl, UISimpleGrid grid)
	{
		
	}

	/// <summary>
	/// 刷新奖励列表
	/// </summary>
	private void RefreshItemList()
	{
		if(m_Reward != null)
		{
			// The list is created once and cleared on later refreshes, so the same instance is
			// passed to the grid each time.
			if(m_RewardDataList == null)
			{
				m_RewardDataList = new List<object>();
			}
			else
			{
				m_RewardDataList.Clear();
			}

			// Entries are added in a fixed order: money, bound money, then items, each only when
			// positive; null items and items with a zero count are skipped.
			if(m_Reward.mMoney > 0)
			{
				INumericalInfo moneyInfo = new NumericalInfoImpl(ItemNumerical_Type.Money, (int)m_Reward.mMoney);
				m_RewardDataList.Add(moneyInfo);
			}

			if(m_Reward.mBindMoney > 0)
			{
				INumericalInfo mbInfo = new NumericalInfoImpl(ItemNumerical_Type.MBCoin, (int)m_Reward.mBindMoney);
				m_RewardDataList.Add(mbInfo);
			}

			IItemBriefInfo itemInfo = null;
			IList<IItemBriefInfo> itemArr = m_Reward.mRewards;

			if(itemArr != null)
			{
				for(int i = 0, count = itemArr.Count; i < count; i++)
				{
					itemInfo = itemArr[i];

					if(itemInfo != null && itemInfo.Count > 0)
					{
						m_RewardDataList.Add(itemInfo);
					}
				}
			}

			m_RowGrid.RefreshGrid(m_RewardDataList);
		}
	}

	private void SetIndex(int formIndex, int toIndex, string rankDesc)
	{
		// A single-rank tier tries a sprite named prefix plus rank, for example "mxxc_3" for rank
		// 3, and falls back to the rank number as label text when the sprite or atlas is missing;
		// range tiers always show the description text.
		if(formIndex == toIndex)
		{
			string spriteName = m_SprRankPrefix + toIndex;

			if(m_SprRank == null || m_SprRank.atlas == null || 
			   m_SprRank.atlas.GetSprite(spriteName) == null)
			{
				spriteName = null;
			}

			if(string.IsNullOrEmpty(spriteName))
			{
				spriteName = formIndex.ToString();
				SetIndexLabel(spriteName);
				SetIndexSprite(null);
			}
			else
			{
				SetIndexLabel(null);
				SetIndexSprite(spriteName);
			}
		}
		else
		{
			SetIndexLabel(rankDesc);
			SetIndexSprite(null);
		}
	}

	private void SetIndexSprite(string sprName)
	{
		if(m_SprRank != null)
		{
			if(string.IsNullOrEmpty(sprName))
			{
				m_SprRank.gameObject.SetActive(false);
			}
			else
			{
				m_SprRank.gameObject.SetActive(true);
				m_SprRank.spriteName = sprName;
			}
		}
	}

	private void SetIndexLabel(string content)
	{
		if(m_LblRank != null)
		{
			if(string.IsNullOrEmpty(content))
			{
				m_LblRank.gameObject.SetActive(false);
			}
			else
			{
				m_LblRank.gameObject.SetActive(true);
				m_LblRank.text = content;
			}
		}
	}
}

public class RowRewardItem : RowRewardItem<RankReward>
{
}
