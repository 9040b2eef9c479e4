/*
 * Base for a sidebar tab that lists rank rewards. Subclasses supply the reward array, and
 * selecting the tab refreshes its labels, moves the tab label and fills the grid with that array.
 * Start fills only the tab label, while the description and column titles are filled on selection.
 */
using UnityEngine;
using System;

public abstract class RewardCheckbox<T, U> : MonoBehaviour where T : RankReward where U : struct, IConvertible
{
	[SerializeField] private RewardLabelParam m_TabLabel = null;
	[SerializeField] private RewardLabelParam m_Desc = null;
	[SerializeField] private RewardLabelParam[] m_TitleCols = null;
	[SerializeField] private UICheckboxExtern m_Checkbox = null;
	[SerializeField] private OverlappedGrid m_GridRankList = null;
	[SerializeField] protected string[] m_RankFormats = null;
	[SerializeField] protected U m_RankType = default(U);
	[SerializeField] private Vector3 m_CheckPos = Vector3.zero;
	[SerializeField] private Vector3 m_UnCheckPos = Vector3.zero;

	protected abstract T[] GetRewardArray();

	void Start()
	{
		FillData();
	}

	public void SetChecked()
	{
		if(m_Checkbox != null)
		{
			// When the box is already checked, the selection handler runs directly; otherwise only
			// the checkbox state is set.
			if(m_Checkbox.isChecked)
			{
				OnSelectSidebar(true);
			}
			else
			{
				m_Checkbox.CheckedInstantly = true;
			}
		}
	}

    protected string GetRankFormat(int index)
    {
        // Out-of-range indexes yield an empty string instead of throwing.
        string strRet = index >= 0 && index < m_RankFormats.Length ? m_RankFormats[index] : string.Empty;
        return strRet;
    }

	private void FillData()
	{
		if(m_TabLabel != null)
		{
			m_TabLabel.FillData();
		}
	}

	private void RefreshData()
	{
		if(m_Desc != null)
		{
			m_Desc.FillData();
		}

		for(int i = 0, count = m_TitleCols.Length; i < count; i++)
		{
			m_TitleCols[i].FillData();
		}
	}

	private void OnSelectSidebar(bool isChecked)
	{
		if(isChecked)
		{
			RefreshData();
			m_TabLabel.SetPos(m_CheckPos);

			if(m_GridRankList != null)
			{
				T[] dataArr = GetRewardArray();
				m_GridRankList.RefreshGrid(dataArr);
			}
		}
		else
		{
			m_TabLabel.SetPos(m_UnCheckPos);
		}
	}
}
