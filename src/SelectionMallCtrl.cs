/*
 * Runs the selection shop window, with two tabs (DIANZAN and XINYI). Each tab has a paged exchange
 * grid, and the window also holds an exchange-detail popup, a preview model of the player and the
 * currency labels. OnShowWnd selects the first tab and calls _InitUI. When a grid cell calls
 * RequestInit, the static exchange list for the tab's type is stored in SelectionData, the
 * requested page is cut from it, and InitList then fills the cell once m_bListInit is set. An
 * item's exchange button opens the detail popup, whose confirm sends the exchange request. The
 * server reply arrives in OnGetExchangeResult, which refreshes the money labels and the list.
 * OnHideWnd stops every coroutine and destroys the preview player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Data.Selection;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.Selection;
using LoveDance.Client.Logic.Role;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Selection;

public class SelectionMallCtrl : UIMenuWnd
{
	[SerializeField]
	private UICheckboxExtern[] m_ExchangeCheckBoxArr;
	[SerializeField]
	private SelectionMallList[] m_ExchangeListArr;
	[SerializeField]
	private CreatePrefab m_PrefabMallSwitch;
	[SerializeField]
	private CreatePrefab m_PrefabExchangeDetail;
	[SerializeField]
	private UISprite m_SpriteLoading;
	[SerializeField]
	private Camera m_Camera;
	[SerializeField]
	private Transform m_TransTopLeft;
	[SerializeField]
	private Transform m_TransButtomRight;
	[SerializeField]
	private PlayerScrutinizeControl m_ScrutinizeControl;
	[SerializeField]
	private UILabel m_txtPage;
	[SerializeField]
	private UILabel m_LabelPlayerMB;
	[SerializeField]
	private UILabel m_LabelPlayerMBind;
	[SerializeField]
	private UILabel m_LabelPlayerGold;
	[SerializeField]
	private UILabel m_LabelDZBCount;
	[SerializeField]
	private UILabel m_LabelXYBCount;

	/// <summary>
	/// Forces the next RequestExchangeList to load page 0; _InitUI sets it and the first request
	/// clears it.
	/// </summary>
	private bool m_bShowFirstPage;

	/// <summary>
	/// Set once the current tab's grid has been initialised; InitList waits on it, and
	/// ClearShopInfo resets it.
	/// </summary>
	private bool m_bListInit;

	private SelectionMallUnit m_ExchangeUnit;

	/// <summary>
	/// Number of pages passed to ReinitList; every path that reinitialises the grid resets it to 2.
	/// </summary>
	private int m_nPageCount = 2;

	private SelectionMallList m_CurrentExchangeList;

	private ShopExchangeDetial m_ExchangeDetail;

	/// <summary>
	/// The item last sent to the preview coroutine, so clicking the same item again does not
	/// restart the dressing.
	/// </summary>
	private CItemInfo m_LastItemInfo;

	private MallSwitchControl m_SwitchControl;

	private bool m_bIsPerparePlayer;

	private PlayerBase m_Player;

	private IEnumerator m_InitListItor;

	/// <summary>
	/// Creates the detail popup on first use and wires its confirm callback to OnConfirmExchange.
	/// If the prefab fails to produce the component, the prefab item is released and null is
	/// returned, so the next access tries again.
	/// </summary>
	private ShopExchangeDetial ExchangeDetail
	{
		get
		{
			if (m_ExchangeDetail == null && m_PrefabExchangeDetail != null)
			{
				m_ExchangeDetail = m_PrefabExchangeDetail.CreateItemPrefab<ShopExchangeDetial>();
				if (m_ExchangeDetail != null)
				{
					m_ExchangeDetail.ConfirmExchangeCB = OnConfirmExchange;
				}
				else
				{
					m_PrefabExchangeDetail.ReleaseItem();
					Debug.LogError("UIClothComposeGrid.ExchangeDetail m_PrefabExchangeDetial create prefab fail");
				}
			}
			return m_ExchangeDetail;
		}
	}

	public override UIFlag UIID
	{
		get
		{
			return UIFlag.ui_selectionshop;
		}
	}

	public override void OnShowWnd(WndData wndData)
	{
		base.OnShowWnd(wndData);
		CreatePrefab();
		// Assumes both arrays have at least one element; the first tab is the default whenever the
		// window opens.
		m_ExchangeCheckBoxArr[0].CheckedInstantly = true;
		m_CurrentExchangeList = m_ExchangeListArr[0];
		_InitUI();
	}

	public override void OnRefreshWnd()
	{
		_InitUI();
		base.OnRefreshWnd();
	}

	/// <summary>
	/// On the first init, builds the grid with two pages; on later calls, only the current list is
	/// refreshed, so the page position is kept while page 0 is requested again.
	/// </summary>
	private void _InitUI()
	{
		m_bShowFirstPage = true;
		if (m_bListInit)
		{
			m_CurrentExchangeList.RefreshCurrent();
		}
		else
		{
			m_nPageCount = 2;
			m_CurrentExchangeList.ReinitList(m_nPageCount);
			m_bListInit = true;
		}
		ShowPlayerMoney();
		StopCoroutine(PreparePlayer());
		StartCoroutine(PreparePlayer());
	}

	private void Start()
	{
		// The exchange result is received only through this processor, which is registered once,
		// when the component starts.
		NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_Selection_ExchangeRes, OnGetExchangeResult);
	}

	private void OnGetExchangeResult(GameMsgBase msg)
	{
		GameMsg_S2C_Selection_ExchangeRes gameMsg_S2C_Selection_ExchangeRes = msg as GameMsg_S2C_Selection_ExchangeRes;
		if (gameMsg_S2C_Selection_ExchangeRes != null)
		{
			// The tip key ends in the server's error code; for example, error 0 looks up
			// "Selection_ShopExchangeRes_0". The tip is shown for every code, but only success
			// refreshes the money, the list and the popup.
			string tipsContent = SystemTips.GetTipsContent("Selection_ShopExchangeRes_" + gameMsg_S2C_Selection_ExchangeRes.m_nError);
			TipsBoxMgr.ShowOKTipsBox(tipsContent, null);
			if (gameMsg_S2C_Selection_ExchangeRes.m_nError == 0)
			{
				ShowPlayerMoney();
				m_CurrentExchangeList.RefreshCurrent();
				m_ExchangeDetail.ClearExchangeDetial();
				m_ExchangeDetail.gameObject.SetActive(false);
			}
		}
	}

	private void CreatePrefab()
	{
		// Builds the mall-switch widget and passes this window to it, with its loading animation
		// turned off.
		m_SwitchControl = m_PrefabMallSwitch.CreateItemPrefab<MallSwitchControl>();
		if (m_PrefabMallSwitch != null)
		{
			m_SwitchControl.InitMallSwitch(this);
			m_SwitchControl.LoadingAni(false);
		}
	}

	public void RequestExchangeItem(SelectionMallExchangeInfo itemInfo)
	{
		ShopExchangeDetial exchangeDetail = ExchangeDetail;
		if (exchangeDetail != null && itemInfo != null)
		{
			UIUtils.SetActive(exchangeDetail, true);
			// The detail popup is opened with a zero value for its uint argument and a null card
			// ID for this mall type.
			string cardID = null;
			m_ExchangeDetail.InitExchangeDetial(itemInfo, 0u, MallType.SelectionMall, cardID);
		}
	}

	private void OnConfirmExchange(uint index)
	{
		// The exchange index is narrowed to ushort for the message, so values above 65535 wrap.
		NetworkMgr.SendMsg(new GameMsg_C2S_Selection_Exchange
		{
			m_nIndex = (ushort)index
		});
	}

	public void RequestInit(SelectionMallUnit exchangeUnit, SelectionShopType type)
	{
		m_ExchangeUnit = exchangeUnit;
		RequestExchangeList(exchangeUnit.ExchangePage, exchangeUnit.ExchangeCount, type);
	}

	/// <summary>
	/// When the page count is zero or negative, InitList shows "0/0".
	/// </summary>
	private void RequestExchangeList(int page, int count, SelectionShopType type)
	{
		if (m_bShowFirstPage)
		{
			page = 0;
		}
		m_bShowFirstPage = false;
		// Any other type leaves m_ExchangeInfoList as it was, so the page is cut from the
		// previously loaded list.
		if (type == SelectionShopType.DIANZAN)
		{
			SelectionData.m_ExchangeInfoList = StaticData.SelectionMallExchangeMgr.GetMallExchangeListByType(SelectionShopType.DIANZAN);
		}
		else if (type == SelectionShopType.XINYI)
		{
			SelectionData.m_ExchangeInfoList = StaticData.SelectionMallExchangeMgr.GetMallExchangeListByType(SelectionShopType.XINYI);
		}
		List<SelectionMallExchangeInfo> exchangListBytePage = SelectionData.GetExchangListBytePage(page, count);
		// Cancels any pending InitList; PreparePlayer and ProcDressPlayer keep running.
		if (m_InitListItor != null)
		{
			StopCoroutine(m_InitListItor);
		}
		m_InitListItor = InitList(page, SelectionData.m_ExchangeInfoList.Count, exchangListBytePage);
		StartCoroutine(m_InitListItor);
	}

	/// <summary>
	/// Waits frame by frame until the tab's grid is initialised, then fills the requesting cell.
	/// The label shows a 1-based page: for 13 entries at 6 per page, page 0 shows "1/3".
	/// </summary>
	private IEnumerator InitList(int page, int totle, List<SelectionMallExchangeInfo> exchangeList)
	{
		while (!m_bListInit)
		{
			yield return null;
		}
		m_ExchangeUnit.InitExchanges(page, totle, exchangeList);
		if (m_txtPage != null)
		{
			int totalPage = Mathf.CeilToInt((float)totle * 1f / (float)m_ExchangeUnit.ExchangeCount);
			if (totalPage >= 1)
			{
				page++;
			}
			m_txtPage.text = page + "/" + totalPage;
		}
	}

	public void RequestPreviewEquip(uint itemID)
	{
		CItemInfo byID = ItemDataMgr.GetByID(itemID);
		if (byID != null)
		{
			// On a "New" package, items not flagged new require a resource download first, so the
			// user is offered the download instead of a preview.
			if (!byID.m_bIsNew && CommonValue.s_PackageType == Package_Type.New)
			{
				string tipsContent = SystemTips.GetTipsContent("UpdateResource_DownTips", string.Empty, CommonValue.PackageSize);
				TipsBoxMgr.ShowYesNoTipsBox(tipsContent, OnDownPackageCallBk, null);
				return;
			}
			if (byID.IsEquip())
			{
				// Badges whose third type value is not 2 cannot be worn on the model, so their
				// intro text is shown instead.
				if (byID.IsBadge() && byID.m_anType[2] != 2)
				{
					TipsBoxMgr.ShowOKTipsBox(byID.m_strIntro, null);
					return;
				}
				if (m_LastItemInfo != byID)
				{
					m_LastItemInfo = byID;
					// The dressing coroutine is started by name so that it can be stopped by name
					// when a different item is clicked.
					StopCoroutine("ProcDressPlayer");
					StartCoroutine("ProcDressPlayer", byID);
				}
			}
		}
		else
		{
			Debug.Log("Request Preview Equip Error: itemInfo is null, id = " + itemID);
		}
	}

	/// <summary>
	/// Builds the preview model once per window session: it copies the main player's dress, steps
	/// the physics creation each frame and parks the model at x = -10000, away from the scene. Once
	/// the body exists, it attaches a UI camera framed by the two corner anchors and hands the
	/// model to the scrutinize control. The loading sprite stays visible until then.
	/// </summary>
	private IEnumerator PreparePlayer()
	{
		m_bIsPerparePlayer = true;
		IEnumerator itor = null;
		if (m_Player == null)
		{
			m_SpriteLoading.gameObject.SetActive(true);
			m_Player = PlayerManager.CopyLogicDress(CommonLogicData.MainPlayer);
			itor = m_Player.CreatePhysics();
			while (itor.MoveNext())
			{
				yield return null;
			}
			Vector3 tempPos = m_Player.cachedTransform.position;
			tempPos.x = -10000f;
			m_Player.cachedTransform.position = tempPos;
			while (!m_Player.BodyCreated)
			{
				yield return null;
			}
			m_Player.CreateUIRoleCamera(m_TransTopLeft.position, m_TransButtomRight.position, m_Camera, new CameraLevel(CameraLevel.UIPlayer));
			AllPlayBase tempAllBase = new AllPlayBase(m_Player);
			m_ScrutinizeControl.TargetPlayer = tempAllBase;
			m_SpriteLoading.gameObject.SetActive(false);
		}
		m_bIsPerparePlayer = false;
	}

	/// <summary>
	/// Runs the four revert steps (body image, effects, cloth effects, vehicle) strictly in order,
	/// advancing each enumerator once per frame.
	/// </summary>
	private IEnumerator RevertPlayer()
	{
		if (m_Player != null)
		{
			IEnumerator itor = m_Player.ReverBodyToNormalImageAsync();
			while (itor.MoveNext())
			{
				yield return null;
			}
			itor = m_Player.RevertEffectAsync();
			while (itor.MoveNext())
			{
				yield return null;
			}
			itor = m_Player.RevertClothEffectAsync();
			while (itor.MoveNext())
			{
				yield return null;
			}
			itor = m_Player.RevertVehicleAsync();
			while (itor.MoveNext())
			{
				yield return null;
			}
		}
	}

	private void OnDownPackageCallBk()
	{
		PAutoUpdateLogic.DownloadPackage();
	}

	private void ShowPlayerMoney()
	{
		PlayerBase mainPlayer = CommonLogicData.MainPlayer;
		if (mainPlayer != null)
		{
			if (mainPlayer.RoleAttr != null)
			{
				m_LabelPlayerMB.text = mainPlayer.RoleAttr.Pt.ToString();
				m_LabelPlayerMBind.text = mainPlayer.RoleAttr.PtBind.ToString();
				m_LabelPlayerGold.text = mainPlayer.RoleAttr.Money.ToString();
			}
			if (mainPlayer.RoleItem != null)
			{
				// The two selection currencies are held as items, so their counts are the totals
				// of those item IDs across the player's items.
				uint allItemTotalCount = mainPlayer.RoleItem.GetAllItemTotalCount(CommonDef.SELECTION_DZB_ID);
				UIUtils.LabelShow(m_LabelDZBCount, allItemTotalCount);
				allItemTotalCount = mainPlayer.RoleItem.GetAllItemTotalCount(CommonDef.SELECTION_XYB_ID);
				UIUtils.LabelShow(m_LabelXYBCount, allItemTotalCount);
			}
		}
	}

	private void OnCheckDianZan(bool isChecked)
	{
		m_CurrentExchangeList = m_ExchangeListArr[0];
		RefreshGrid(isChecked, SelectionShopType.DIANZAN);
	}

	private void OnCheckXinyi(bool isChecked)
	{
		m_CurrentExchangeList = m_ExchangeListArr[1];
		RefreshGrid(isChecked, SelectionShopType.XINYI);
	}

	/// <summary>
	/// Checking a tab always rebuilds its grid with two pages and marks the list as initialised;
	/// unchecking only hides that tab's list.
	/// </summary>
	private void RefreshGrid(bool isChecked, SelectionShopType type)
	{
		if (m_CurrentExchangeList != null)
		{
			if (isChecked)
			{
				m_nPageCount = 2;
				m_CurrentExchangeList.ReinitList(m_nPageCount);
				m_bListInit = true;
				m_CurrentExchangeList.ShowGrid();
			}
			else
			{
				m_CurrentExchangeList.CloseGrid();
			}
		}
	}

	public void OnClickCloseBtn()
	{
		UIMgr.CloseUI(this);
	}

	/// <summary>
	/// Stopping all coroutines first keeps a pending InitList or preparation from touching state
	/// that is torn down below. Clearing m_bListInit makes the next _InitUI rebuild the grid.
	/// </summary>
	private void ClearShopInfo()
	{
		StopAllCoroutines();
		m_LastItemInfo = null;
		m_SpriteLoading.gameObject.SetActive(false);
		if (m_ExchangeDetail != null)
		{
			m_ExchangeDetail.ClearExchangeDetial();
			UIUtils.SetActive(m_ExchangeDetail, false);
		}
		m_bListInit = false;
		if (m_ExchangeUnit != null)
		{
			m_ExchangeUnit.OnCellHide();
			m_ExchangeUnit = null;
		}
		if (m_Player != null)
		{
			m_Player.IsToShow = false;
			m_Player.DestroyUIRoleCamera();
			m_ScrutinizeControl.TargetPlayer = null;
			PlayerBase player = m_Player;
			m_Player = null;
			player.DestroyPlayerImmediate();
		}
	}

	public override void OnHideWnd()
	{
		ClearShopInfo();
		if (m_ExchangeDetail != null)
		{
			m_ExchangeDetail.ClearExchangeDetial();
		}
		base.OnHideWnd();
	}
}
