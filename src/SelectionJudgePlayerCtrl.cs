/*
 * Shows one ranked player on the judge screen: 3D model, head photo, name and value, plus praise
 * and present actions for that player. InitPlayer clears the previous player, then runs two
 * restartable coroutines. One loads the photo. The other builds the model, dresses it in the
 * player's clothes, loads room animations and attaches a UI camera between the two dock transforms
 * for the scrutinize control. mModelPlayer and mRankingInfo hold the current player until
 * HidePlayer destroys the model and clears them. OnEnable and OnDisable only rebuild and destroy
 * the UI camera.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;
using LoveDance.Client.Data;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic.Loading;
using LoveDance.Client.Logic.Selection;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Selection;

public class SelectionJudgePlayerCtrl : MonoBehaviour {

    [SerializeField]
    UISelectionJudgeControl m_Control;
    [SerializeField]
    GameObject m_ModelLoading;
    [SerializeField]
    Transform m_DockTL;
    [SerializeField]
    Transform m_DockBR;
    [SerializeField]
    Camera m_DockCamera;
    [SerializeField]
    PlayerScrutinizeControl m_PlayerScrutinizeCtrl;
    [SerializeField]
    Glob_UIPhoto m_HeadPhoto;
    /// <summary>
    /// Y position the model is placed at when created.
    /// </summary>
    [SerializeField]
    int m_Height;
    [SerializeField]
    UILabel m_NameLabel;
    [SerializeField]
    UILabel m_CountLabel;



    PlayerBase mModelPlayer;
    SelectionRankingInfo mRankingInfo;

    CoroutineHelper<SelectionRankingInfo> m_PhotoCoroutine;
    CoroutineHelper<SelectionRankingInfo> m_ShowPlayerCoroutine;

    /// <summary>
    /// Both helpers are created lazily on first use and reused for every player this panel shows.
    /// </summary>
    CoroutineHelper<SelectionRankingInfo> PhotoCoroutine
    {
        get
        {
            if (m_PhotoCoroutine == null)
            {
                m_PhotoCoroutine = new CoroutineHelper<SelectionRankingInfo>(this, LoadPhoto);
            }
            return m_PhotoCoroutine;
        }
    }

    CoroutineHelper<SelectionRankingInfo> ShowPlayerCoroutine
    {
        get
        {
            if (m_ShowPlayerCoroutine == null)
            {
                m_ShowPlayerCoroutine = new CoroutineHelper<SelectionRankingInfo>(this, ShowNewPlayer);
            }
            return m_ShowPlayerCoroutine;
        }
    }

    public void InitPlayer(SelectionRankingInfo info)
    {
        // The old model, camera and photo are released before new loads start. This also clears
        // mRankingInfo, which is set again on the next line.
        HidePlayer();
        mRankingInfo = info;
        ShowPlayerCoroutine.StartCoroutine(info,false);
        PhotoCoroutine.StartCoroutine(info,false);

        // Labels are set only for non-null info. Both coroutines are started either way.
        if (info != null)
        {
            UIUtils.LabelShow(m_NameLabel, info.Name);
            UIUtils.LabelShow(m_CountLabel, info.Value);
        }
    }

    public void HidePlayer()
    {
        ReleasePhoto();
        // The model coroutine is stopped before the model is destroyed, so an unfinished load
        // stops stepping.
        ShowPlayerCoroutine.StopCoroutine();
        if (mModelPlayer != null)
        {
            mModelPlayer.DestroyUIRoleCamera();
            mModelPlayer.DestroyPlayerImmediate();
            mModelPlayer = null;
        }
        mRankingInfo = null;
    }

    void OnEnable()
    {
        if(mModelPlayer != null)
        {
            // Rebuilds the UI camera that OnDisable destroyed and points the scrutinize control at
            // the existing model again.
            AllPlayBase temp = new AllPlayBase(mModelPlayer, null);
            mModelPlayer.CreateUIRoleCamera(m_DockTL.position, m_DockBR.position, m_DockCamera);
            m_PlayerScrutinizeCtrl.TargetPlayer = temp;
        }
    }

    void OnDisable()
    {
        if (mModelPlayer != null)
        {
            mModelPlayer.DestroyUIRoleCamera();
        }
    }

    IEnumerator ShowNewPlayer(SelectionRankingInfo info)
    {
        UIUtils.SetActive(m_ModelLoading, true);
        IEnumerator itor = ShowPlayersAsync(info);

        // The nested enumerator is stepped by hand, one frame per step, and its yielded values are
        // discarded. The loading indicator stays on until every nested step is done.
        while (itor.MoveNext())
        {
            yield return null;
        }

        UIUtils.SetActive(m_ModelLoading, false);
    }

    IEnumerator ShowPlayersAsync(SelectionRankingInfo info)
    {
        if (info != null)
        {
            IEnumerator itor = CreatePlayerModel(info);
            while (itor.MoveNext())
            {
                yield return null;
            }

            if (mModelPlayer != null)
            {
                // Room animations load only after the model exists, and the camera is attached
                // only after they finish.
                itor = AnimationLoader.LoadRoomSceneAnimation();
                while (itor.MoveNext())
                {
                    yield return null;
                }
                AllPlayBase tempAllBase = new AllPlayBase(mModelPlayer, null);
                mModelPlayer.CreateUIRoleCamera(m_DockTL.position, m_DockBR.position, m_DockCamera);
                m_PlayerScrutinizeCtrl.TargetPlayer = tempAllBase;
            }

        }
    }

    PlayerBase CreatePlayerLogic(SelectionRankingInfo info)
    {
        PlayerBase model = null;
        if (info != null)
        {
            // A Sex value of 1 makes the model a boy; any other value makes a girl.
            model = PlayerManager.CreateLogic(new BriefAttr()
            {
                m_strRoleName = info.Name,
                m_nRoleID = info.RoleId,
                m_bIsBoy = info.Sex == 1
            }, true, null, null, false);
            model.PlayerMoveType = PlayerMoveType.Fly;
        }
        return model;
    }


    IEnumerator CreatePlayerModel(SelectionRankingInfo info)
    {
        if (info != null)
        {
            // The field is set before physics and clothes load, so HidePlayer can destroy a model
            // that is only partly built.
            mModelPlayer = CreatePlayerLogic(info);
            mModelPlayer.gameObject.name = info.Name;
            mModelPlayer.cachedTransform.position = new UnityEngine.Vector3(0, m_Height, 0);

            // 物理模型
            IEnumerator itor = mModelPlayer.CreatePhysics(false, PhysicsType.Default);
            while (itor.MoveNext())
            {
                yield return null;
            }

            mModelPlayer.CurrentStyle = PlayerStyleType.World;

            List<CItemInfo> clothList = GetInfoList(info.m_SelectionClothList);
            CItemInfo itemInfo = null;

            // Each clothing item loads its body part and then its effect, one after the other.
            // Non-cloth items are skipped.
            for (int i = 0; i < (clothList==null ? 0 : clothList.Count); ++i)
            {
                itemInfo = clothList[i];
                if (itemInfo != null && itemInfo.IsCloth())
                {
                    // The cloth file name is the item's atlas name with ".clh" appended.
                    itor = mModelPlayer.LoadBodyPartAsync(itemInfo.m_nType, (ItemCloth_Type)itemInfo.GetClothPos(), itemInfo.m_strAtlas + ".clh", itemInfo.ExcludeItems, false);
                    while (itor.MoveNext())
                    {
                        yield return null;
                    }
                    itor = mModelPlayer.LoadClothEffect(itemInfo.m_nClothEffect, (ItemCloth_Type)itemInfo.GetClothPos(), itemInfo.m_ClothColor);
                    while (itor.MoveNext())
                    {
                        yield return null;
                    }
                }
            }

        }
        else
        {
            UnityEngine.Debug.LogError("Function CreatePlayerModel's parameter 'info' is null.");
        }

    }

    /// <summary>
    /// Turns slot-to-item-id pairs into item infos. Ids missing from static item data are dropped,
    /// and a null dictionary gives an empty list.
    /// </summary>
    List<CItemInfo> GetInfoList(Dictionary<ItemCloth_Type, uint> clothDic)
    {
        List<CItemInfo> infoList = new List<CItemInfo>();
        CItemInfo itemInfo = null;

        if (clothDic != null)
        {
            foreach (ItemCloth_Type type in clothDic.Keys)
            {
                itemInfo = StaticData.ItemDataMgr.GetByID(clothDic[type]);
                if (itemInfo != null)
                {
                    infoList.Add(itemInfo);
                }
            }
        }

        return infoList;
    }

    IEnumerator LoadPhoto(SelectionRankingInfo info)
    {
        // Returns the photo loader's enumerator directly, so PhotoCoroutine drives it.
        return m_HeadPhoto.LoadPhoto(info.RoleId, (Sex_Type)info.Sex, PhotoType.PhotoBig);
    }

    void ReleasePhoto()
    {
        PhotoCoroutine.StopCoroutine();
        m_HeadPhoto.ReleasePhoto();

    }

    void OnClickPraise()
    {
        // Praise is sent only while a player is shown, with false as the second argument.
        if (mRankingInfo != null)
            SelectionData.OnClickPraise(mRankingInfo.RoleId,false);
    }

    void OnClickPresent()
    {
        PresentInfo info = new PresentInfo();
        info.RankingInfo = mRankingInfo;
        info.IsSpecial = false;
        // Opens the gift window targeting this player as a non-special present, with the judge
        // window flag passed alongside.
        UIMgr.ShowUISync(UIFlag.ui_selectiongift, UIFlag.ui_selectionjudge, info,UIFlag.ui_selectionjudge);
    }
}
