/*
 * Lets the player pick an outfit for each of several sessions, keeping one ClothSelectInfo per
 * session index, each seeded from its own copy of the default outfit. Prev and next move mCurIndex
 * and reload the fitting through the RefreshPickGrid coroutine, which writes the stored outfit
 * into the item controller's current fitting cloths. Save copies the fitting back into the current
 * slot and marks it selected when LWStarData finds no useless cloth. Start asks for confirmation
 * once every session is selected, or once the single session saves, and then passes the role ID
 * and the list of outfits to the callback in the data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.LWStar;
using LoveDance.Client.Logic.Tips;

public class UILWStar_ItemBagPick : ItemBagPickOtherBase
{
	[SerializeField]
	private UILabel m_LblTitle;

	[SerializeField]
	private GameObject m_GoPreBtn;

	[SerializeField]
	private GameObject m_GoNextBtn;

	[SerializeField]
	private GameObject m_GoSaveBtn;

	[SerializeField]
	private GameObject m_GoSaveEffect;

	[SerializeField]
	private GameObject m_GoStartEffect;

	[SerializeField]
	private UIAnchor m_AnchorC;

	[SerializeField]
	private UIAnchor m_AnchorBR;

	private Camera mCamera;
	/// <summary>
	/// Index of the session being edited; it is -1 until OnShow sets it to 0.
	/// </summary>
	private int mCurIndex = -1;
	private UIItemBagPickGrid_ItemCtrl mItemCtrl;
	/// <summary>
	/// Keys run from 0 to m_nSession-1. Each value holds the outfit saved for that session and
	/// whether it passed the save check.
	/// </summary>
	private Dictionary<int, ClothSelectInfo> mSelectClothDic;
	private LWStarItemBagPickOtherData mOtherData;
	private Coroutine mRefreshPickGridCor;
	/// <summary>
	/// False while RefreshPickGrid is loading an outfit. Prev and next clicks are ignored until it
	/// is true again, and OnDisable resets it.
	/// </summary>
	private bool mIsLoadPlayerFinished = true;

	private Callback<List<Dictionary<ItemCloth_Type, uint>>> mSelectClothCallBack;

	public override void OnShow (object data)
	{
		UIUtils.SetActive (m_GoSaveEffect, false);
		UIUtils.SetActive (m_GoStartEffect, false);
		mItemCtrl = MainCtrl.ItemCtrl;

		// The cast throws if data is not LWStarItemBagPickOtherData.
		mOtherData = (LWStarItemBagPickOtherData)data;
		mSelectClothDic = new Dictionary<int, ClothSelectInfo> ();
		// With m_nSession of 3, slots 0, 1 and 2 each get their own copy of m_DefaultShow, so
		// editing one session never changes another.
		for (int idx = 0; idx < mOtherData.m_nSession; idx++) {
			mSelectClothDic.Add (idx, CreateClothSelectInfo (mOtherData.m_DefaultShow));
		}

		SetAnchorCamera ();

		// The save button only appears when there is more than one session; a single session is
		// saved when Start is pressed.
		UIUtils.SetActive (m_GoSaveBtn, mOtherData.m_nSession > 1);

		mCurIndex = 0;
		UpdateTitle ();
		UpdateBtn ();
	}

	private ClothSelectInfo CreateClothSelectInfo (Dictionary<ItemCloth_Type, uint> defaultShow)
	{
		ClothSelectInfo info = new ClothSelectInfo ();
		info.m_SelectClothDic = new Dictionary<ItemCloth_Type, uint> ();
		// Copies key by key so that later writes go to this session's dictionary and not to the
		// shared default.
		foreach (var kv in defaultShow) {
			info.m_SelectClothDic.Add (kv.Key, kv.Value);
		}
		return info;
	}

	public override void OnSelectItem ()
	{
		UIUtils.SetActive (m_GoSaveEffect, true);
	}

	private void OnClickStartBtn ()
	{
		if (mOtherData != null) {
            if (mOtherData.m_nSession > 1)
            {
                int index = 0;
                // When a session is not ready, index receives its key, and the OK box callback
                // jumps to that session.
                if (IsAllReady(ref index)) {
                        TipsBoxMgr.ShowYesNoTipsBox(SystemTips.GetTipsContent("LWStar_ItemBagPick_MultiConfim"),
                            StartPromote, null);
                } else {
                        TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("LWStar_ItemBagPick_MultiConfimFaile"), GotoTargetIndex, index);
                }
			} else {
				// A single session is saved first; if the save check fails, no confirm box
				// appears.
				if (IsSaveSuccess ())
                    TipsBoxMgr.ShowYesNoTipsBox(SystemTips.GetTipsContent("LWStar_ItemBagPick_SingleConfim"),
                        StartPromote, null);
			}
		}
	}

	private void OnClickSaveBtn ()
	{
		// The result is ignored here; a failed save leaves m_IsSelected as it was.
		IsSaveSuccess ();
		UIUtils.SetActive (m_GoSaveEffect, false);
		if (mOtherData.m_nSession > 1) {
			int index = 0;
			// The start effect lights only after every session has been saved successfully.
			UIUtils.SetActive (m_GoStartEffect, IsAllReady (ref index));
		}
	}

	private bool IsSaveSuccess ()
	{
		bool isSuccess = false;
		if (mSelectClothDic.ContainsKey (mCurIndex)) {
			// Only cloth types already present in the session's dictionary are updated; fitting
			// types missing from the default outfit are dropped.
			foreach (KeyValuePair<ItemCloth_Type, uint> kv in mItemCtrl.Fitting.CurrentFittingCloths) {
				if (mSelectClothDic [mCurIndex].m_SelectClothDic.ContainsKey (kv.Key)) {
					mSelectClothDic [mCurIndex].m_SelectClothDic [kv.Key] = kv.Value;
				}
			}
			// The check covers the whole saved outfit, unchanged defaults included. On failure the
			// cloths stay copied, but the session is not marked selected.
			if (!LWStarData.IsHaveUselessCloth (new List<uint> (mSelectClothDic [mCurIndex].m_SelectClothDic.Values))) {
				mSelectClothDic [mCurIndex].m_IsSelected = true;
				isSuccess = true;
			}
		}
		return isSuccess;
	}

	private void StartPromote() 
	{
		if (mOtherData != null)
        {
            if (mOtherData.mSelectClothCallBack != null)
            {
                mOtherData.mSelectClothCallBack(mOtherData.m_nRoleId, SwitchData2Dic());
            }
		}
	}

	private void GotoTargetIndex (object o)
	{
		// Unboxes the index passed through the tips box, so it must be a boxed int.
		int index = (int)o;
		mCurIndex = index;
		UpdateTitle ();
		UpdateDress ();
		UpdateBtn ();
	}

	private bool IsAllReady (ref int index)
	{
		bool isAllReady = true;
		if (mSelectClothDic != null) {
			// Stops at the first unselected session in enumeration order, so index names only one
			// unready session.
			foreach (KeyValuePair<int, ClothSelectInfo> kv in mSelectClothDic) {
				if (!kv.Value.m_IsSelected) {
					isAllReady = false;
					index = kv.Key;
					break;
				}
			}
		} else {
			isAllReady = false;
		}
		return isAllReady;
	}

	private List<Dictionary<ItemCloth_Type, uint>> SwitchData2Dic ()
	{
		// Adds each session's own dictionary without copying it, in the dictionary's enumeration
		// order.
		List<Dictionary<ItemCloth_Type, uint>> retValue = new List<Dictionary<ItemCloth_Type, uint>> ();
		if (mSelectClothDic != null) {
			foreach (KeyValuePair<int, ClothSelectInfo> kv in mSelectClothDic) {
				retValue.Add (kv.Value.m_SelectClothDic);
			}
		}
		return retValue;
	}

	private void OnClickPreBtn ()
	{
		if (mIsLoadPlayerFinished) {
			// The index cannot go below 0, and the refresh runs even when the index did not move.
			if (mCurIndex > 0) {
				mCurIndex--;
			}
			UIUtils.SetActive (m_GoSaveEffect, false);
			UpdateTitle ();
			UpdateDress ();
			UpdateBtn ();
		}
	}

	private void OnClickNextBtn ()
	{
		if (mIsLoadPlayerFinished) {
			// The index cannot go past m_nSession-1.
			if (mOtherData != null && mCurIndex < mOtherData.m_nSession - 1) {
				mCurIndex++;
			}
			UIUtils.SetActive (m_GoSaveEffect, false);
			UpdateTitle ();
			UpdateDress ();
			UpdateBtn ();
		}
	}

	private void UpdateDress ()
	{
		// Started by name so that OnDisable can stop it with the same string.
		StartCoroutine ("RefreshPickGrid");
	}

	IEnumerator RefreshPickGrid ()
	{
		// Waits for any earlier load to finish, so two loads never overlap.
		while (!mIsLoadPlayerFinished) {
			yield return 0;
		}
		mIsLoadPlayerFinished = false;
		// Steps the item controller's enumerator inside this coroutine, one frame per step.
		IEnumerator itor = mItemCtrl.RefreshPickGrid (mSelectClothDic [mCurIndex].m_SelectClothDic, OnFinishRefreshPickGrid);
		while (itor.MoveNext ()) {
			yield return 0;
		}
		SetFittingData (mCurIndex);
		mIsLoadPlayerFinished = true;
	}

	private void SetFittingData (int selectIndex)
	{
		mItemCtrl.ResetShow ();
		// Every fitting slot is zeroed first, and then only nonzero stored values are written
		// back, so a stored 0 leaves that slot empty.
		ResetDicData (mItemCtrl.Fitting.CurrentFittingCloths);
		foreach (KeyValuePair<ItemCloth_Type, uint> kv in mSelectClothDic[selectIndex].m_SelectClothDic) {
			if (kv.Value != 0) {
				mItemCtrl.Fitting.CurrentFittingCloths [kv.Key] = kv.Value;
			}
		}
	}

	private void ResetDicData (Dictionary<ItemCloth_Type, uint> dic)
	{
		if (dic != null) {
			// Copies the keys to a list before writing, so the dictionary is not changed while its
			// key collection is enumerated.
			List<ItemCloth_Type> keys = new List<ItemCloth_Type> (dic.Keys);
			for (int i = 0; i < keys.Count; i++) {
				dic [keys [i]] = 0;
			}
		}
	}

	private void UpdateBtn ()
	{
		// With one session both arrows are hidden; on the first or the last session only the
		// inward arrow shows.
		UIUtils.SetActive (m_GoPreBtn, mCurIndex != 0);
		UIUtils.SetActive (m_GoNextBtn, mCurIndex != mOtherData.m_nSession - 1);
	}

	private void UpdateTitle ()
	{
		// Skips the update when there are fewer titles than the current index needs, leaving the
		// previous title on screen.
		if (mOtherData != null && mOtherData.m_listTitles.Count > mCurIndex) {
			UIUtils.LabelShow (m_LblTitle, "LWStar_ItemBagPick_Title", mOtherData.m_listTitles [mCurIndex]);
		}
	}

	private void OnFinishRefreshPickGrid ()
	{
		mRefreshPickGridCor = null;
	}

	private void SetAnchorCamera ()
	{
		// The camera is looked up only once; later OnShow calls reuse it.
		if (mCamera != null)
			return;
		if (mItemCtrl == null) {
			Debug.LogError (gameObject.name + "'s parent can't be null");
			return;
		}
		Transform cameraTran = mItemCtrl.transform.FindChild ("2_SecondUI");
		if (cameraTran == null) {
			Debug.LogError ("mItemCtrl does't has child named '2_SecondUI'");
			return;
		}
		mCamera = cameraTran.GetComponent<Camera> ();
		if (mCamera == null) {
			Debug.LogError ("Can't find child");
			return;
		}
		if (m_AnchorC != null) {
			m_AnchorC.uiCamera = mCamera;
		}
		if (m_AnchorBR != null) {
			m_AnchorBR.uiCamera = mCamera;
		}
	}

	protected override void OnDisable ()
	{
		base.OnDisable ();
		// Stopping the coroutine mid-load would leave mIsLoadPlayerFinished false, so it is reset
		// to let navigation work after the panel is enabled again.
		StopCoroutine ("RefreshPickGrid");
		mIsLoadPlayerFinished = true;
	}

	/// <summary>
	/// Per-session state: the saved outfit by cloth type, and whether it passed the last save
	/// check.
	/// </summary>
	private class ClothSelectInfo
	{
		public bool m_IsSelected;
		public Dictionary<ItemCloth_Type, uint> m_SelectClothDic;
	}
}
