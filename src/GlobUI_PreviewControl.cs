/*
 * Shows a full-screen preview of the main player's look wearing a given item. On first use it
 * creates a separate preview player from the main player's sex and skin colour, places it at a
 * registered model position and opens the full-show view. It then asks the loader helper to equip
 * the item, passing along a coroutine that loads the handbook pose animations and reopens the view
 * in full-show style. Closing the view releases the registered position and unloads the preview
 * player.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Network;
using LoveDance.Client.Logic;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Prefab;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Logic.Tips;
using LoveDance.Client.Network.Item;
using LoveDance.Client.Loader;
using LoveDance.Client.Data.Tips;

public class GlobUI_PreviewControl : MonoBehaviour
{
    [SerializeField]
    private PlayerLoaderHelper m_PreviewCtrl;

    [SerializeField]
    private FullScreen_FullShowPlayer m_FullShow;

    [SerializeField]
    private string m_StrRoleName;
    /// <summary>
    /// Created on the first preview and reused by later ones.
    /// </summary>
    private PlayerBase m_Player;
    /// <summary>
    /// Holds the position returned by RegistModelPosition, so that UnloadPreview can hand the same
    /// value back to UnRegistModelPosition.
    /// </summary>
    private Vector3 m_PostionCache = Vector3.zero;

    private void Awake()
    {
        if (m_FullShow != null)
        {
            m_FullShow.Init();
        }
    }

    public void OnClickPreview(CItemInfo info)
    {
        ShowFullPreview(info,
                            PlayerStyleType.PST_HandBook,
                            LoadHandBookAnimation);
    }

    IEnumerator LoadHandBookAnimation()
    {
        // Picks the male or female pose set from the main player's sex; the loop drains the loader
        // one step per frame.
        System.Collections.IEnumerator itor = AnimationLoader.LoadHandbookPoseAnimation(CommonLogic.GetMainPlayerSexType() == Sex_Type.Male);
        while (itor.MoveNext())
        {
            yield return null;
        }

        ShowFullPreview(PlayerStyleType.PST_FullShow);
    }

    private void ShowFullPreview(CItemInfo itemInfo, PlayerStyleType style, CallbackReturn<IEnumerator> loadOther)
    {
        // 初始化player
        if (m_Player == null)
        {
            BriefAttr attr = new BriefAttr();
            attr.m_strRoleName = this.m_StrRoleName;
            PlayerBase player = CommonLogicData.MainPlayer;
            if (player != null && player.RoleAttr != null)
            {
                attr.m_bIsBoy = player.RoleAttr.IsBoy;
                attr.m_nSkinColor = player.RoleAttr.SkinColor;
            }
            else
            {
                // Without a main player or its role attributes, the preview defaults to a boy with
                // skin colour 0.
                attr.m_bIsBoy = true;
                attr.m_nSkinColor = 0;
            }

            m_Player = PlayerManager.CreateLogic(attr, true, null, null);
            m_Player.cachedTransform.position = m_PostionCache = LoveDance.Client.Logic.ObjectPosition.ObjectPositionData.RegistModelPosition();
        }
        if (m_PreviewCtrl != null)
        {
            // The view opens in the requested style before the equip request is sent.
            ShowFullPreview(style);
            m_PreviewCtrl.RequestPreviewEquip(m_Player, loadOther, new CItemInfo[] { itemInfo });
        }
    }

    private void ShowFullPreview(PlayerStyleType style)
    {
        if (m_FullShow != null)
        {
            // Includes inactive children, so FSMs on hidden objects still reach the show-time
            // area.
            PlayMakerFSM[] fsms = m_Player.GetComponentsInChildren<PlayMakerFSM>(true);
            List<PlayMakerFSM> showTimeFsmList = new List<PlayMakerFSM>();
            GlobalFunc.CollectPlayMaker(fsms, showTimeFsmList, "_ShowTime");
            m_FullShow.InitShowTimeArea(showTimeFsmList);

            AllPlayBase pb = new AllPlayBase(m_Player, null);
            // UnloadPreview is the callback the full-show view calls when it closes.
            m_FullShow.ShowPlayer(pb, UnloadPreview, style, 1);
        }
    }

    private void UnloadPreview()
    {
        LoveDance.Client.Logic.ObjectPosition.ObjectPositionData.UnRegistModelPosition(m_PostionCache);
        if (m_PreviewCtrl != null)
        {
            m_PreviewCtrl.UnLoadPlayer();
        }
    }
}
