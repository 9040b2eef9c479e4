/*
 * Builds a standalone copy of the main player's model dressed in the items from Cloth, spread over
 * several frames by a coroutine. Load discards any previous model and starts the build. Unload
 * stops a build in progress, destroys the model and releases the position slot registered for it.
 * Cloth must be set before Load, and OnFinishLoad runs after every cloth piece has loaded.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Item;
using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Logic;
using LoveDance.Client.Logic.ObjectPosition;

public class OneYuanUIRole : MonoBehaviour {
    PlayerBase mModelPlayer = null;
    Coroutine mCoroutine = null;
    /// <summary>
    /// Remembers the registered model position so Unload can unregister the same slot.
    /// </summary>
    Vector3 mPostionCach = new Vector3(0f, 0f, 0f);
    public IEnumerable<CItemInfo> Cloth
    {
        get;
        set;
    }

    public System.Action OnFinishLoad
    {
        get;
        set;
    }

    public PlayerBase PlayerModel
    {
        get { return mModelPlayer; }
    }

    public void Load()
    {
        // Unloading first lets Load be called repeatedly while keeping a single model and build
        // coroutine.
        Unload();
        mCoroutine = StartCoroutine(CreateModelPlayer());
    }

    public void Unload()
    {
        StopRoleCoroutine();
        // A build stopped midway has already set mModelPlayer in its first step, so the partly
        // built model is destroyed as well.
        if (mModelPlayer != null)
        {
            mModelPlayer.DestroyUIRoleCamera();
            mModelPlayer.DestroyPlayerImmediate();
            mModelPlayer = null;
            ObjectPositionData.UnRegistModelPosition(mPostionCach);
        }
    }

    void StopRoleCoroutine()
    {
        if (mCoroutine != null)
        {
            StopCoroutine(mCoroutine);
            mCoroutine = null;
        }
    }

    IEnumerator CreateModelPlayer()
    {
        mModelPlayer = PlayerManager.CopyLogicDress(CommonLogicData.MainPlayer, false);
        mModelPlayer.gameObject.name = "OneYuanRole";
        var pos = ObjectPositionData.RegistModelPosition();
        mModelPlayer.cachedTransform.position = pos;
        mPostionCach = pos;

        var itor = mModelPlayer.CreatePhysics(false, PhysicsType.Capsule_);
        // Each nested enumerator is advanced by hand, yielding one frame per step, so loading is
        // spread across frames.
        while (itor.MoveNext())
        {
            yield return null;
        }
        mModelPlayer.CurrentStyle = PlayerStyleType.World;
        // Null entries and non-cloth items are skipped. Each cloth item loads its body part first,
        // then its cloth effect.
        foreach (CItemInfo itemInfo in Cloth)
        {
            if (itemInfo == null)
            {
                continue;
            }
            if (itemInfo.IsCloth())
            {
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
        // Cleared before the callback, so a handler that calls Load or Unload does not stop the
        // coroutine that is finishing.
        mCoroutine = null;
        if (null != OnFinishLoad)
        {
            OnFinishLoad();
        }
    }
}
