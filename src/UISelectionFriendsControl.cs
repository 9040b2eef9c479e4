/*
 * Runs the friend ranking window. On show it starts a coroutine that loads the background texture
 * and then marks the window ready, and it initialises the detail control. On close it releases the
 * texture and clears detail data and room-scene animation, then closes the window.
 */
using UnityEngine;
using System.Collections;
using LoveDance.Client.Common;
using LoveDance.Client.Loader;

/// <summary>
/// 二级菜单的控制器脚本
/// </summary>
public class UISelectionFriendsControl : UIWnd
{
	public override UIFlag UIID
	{
		get { return UIFlag.ui_selectionfriends; }
	}
	
	[SerializeField] private UISelectionFriendsDetailControl m_RankingDetailCtrl = null; // 排行榜详情.
	[SerializeField] private UITexture m_TexBackground = null;
	
	#region 辅助变量
	private string m_strBackgroundName = "bj_13";
	#endregion
	
	protected override void Awake()
	{
		base.Awake();
	}


	/// <summary>
	/// 二级菜单打开时的回调.
	/// </summary>
	/// <param name="wndData">UI数据包</param>
	public override void OnShowWnd(WndData wndData)
	{
		base.OnShowWnd(wndData);
		InitUI();

		if (m_RankingDetailCtrl != null)
		{
			// Init RankingDetailGrid.
			m_RankingDetailCtrl.InitRankingDetail();
		}
	}
	
	/// <summary>
	/// 二级菜单关闭时的回调.
	/// </summary>
	public override void OnHideWnd()
	{
		base.OnHideWnd();
	}
	
	/// <summary>
	/// UI初始化
	/// </summary>
	private void InitUI()
	{	
		// Because loading runs as a coroutine, ReadyShow is set only once the texture load has
		// finished.
		StartCoroutine(InitDetailUI());
		
	}
	
	/// <summary>
	/// 初始化排行榜详情界面
	/// </summary>
	/// <returns></returns>
	private IEnumerator InitDetailUI ()
	{
		IEnumerator itor = ExtraLoader.LoadExtraTextureSync(m_strBackgroundName);
		// The loader enumerator is stepped once per frame until it finishes.
		while (itor.MoveNext())
		{
			yield return null;
		}
		Texture tempNewTex = ExtraLoader.GetExtraTexture(m_strBackgroundName);
		if (tempNewTex != null)
		{
			m_TexBackground.mainTexture = tempNewTex;
		}
		
		// Marked ready even when no texture was found, in which case the old background stays.
		ReadyShow = true;
	}
	
	/// <summary>
	/// 关闭二级菜单
	/// </summary>
	private void OnClickClose()
	{
		m_TexBackground.mainTexture = null;
		// Releases the texture loaded by InitDetailUI under the same name.
		ExtraLoader.ReleaseExtraTexture(m_strBackgroundName, null);
		ClearData();
		m_RankingDetailCtrl.ClearDatas();
		// Clears the room-scene animation that the detail control loads when it shows a model.
		AnimationLoader.ClearRoomSceneAnimation();
		UIMgr.CloseUI(this);
	}
	
	private void ClearData()
	{
	}
}
