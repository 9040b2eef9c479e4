/*
 * Wraps one tab's overlapped grid. The first ReinitList builds the grid with the given page count,
 * and later calls only reinitialise it. The Loading setter shows the spinner and enables a
 * blocking collider while a page loads.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Selection;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Selection;

public class SelectionMallList : MonoBehaviour
{
	[SerializeField]
	private UIOverlappedGrid m_OverLappedGrid;
	[SerializeField]
	private UISprite m_SpriteLoading;
	[SerializeField]
	private BoxCollider m_ColliderBlock;
	/// <summary>
	/// Shop type of this tab; each unit reads it to choose which exchange list to request.
	/// </summary>
	[SerializeField]
	private SelectionShopType m_PageType;

	private bool m_bHasInit;

	private bool m_bIsLoading;

	public bool HasInit
	{
		get
		{
			return m_bHasInit;
		}
		set
		{
			m_bHasInit = value;
		}
	}

	public bool Loading
	{
		set
		{
			m_bIsLoading = value;
			m_SpriteLoading.gameObject.SetActive(m_bIsLoading);
			m_ColliderBlock.gameObject.SetActive(m_bIsLoading);
		}
	}

	public SelectionShopType PageType
	{
		get
		{
			return m_PageType;
		}
	}

	/// <summary>
	/// The page count is used only on the first call; later calls ignore it.
	/// </summary>
	public void ReinitList(int page)
	{
		if (!m_bHasInit)
		{
			m_bHasInit = true;
			m_OverLappedGrid.InitGrid(page);
		}
		else
		{
			m_OverLappedGrid.ReInitGrid();
		}
	}

	public void ShowGrid()
	{
		UIUtils.SetActive(base.gameObject, true);
		m_OverLappedGrid.ShowGrid();
	}

	public void RefreshCurrent()
	{
		m_OverLappedGrid.ReInitGrid();
	}

	public void CloseGrid()
	{
		UIUtils.SetActive(base.gameObject, false);
	}
}
