/*
 * Plays a child's room-prop interaction as a chain of coroutines on the shared MainCoroutine
 * runner. PrepareUseResultRes looks up the prop's data and switches the child into the room-prop
 * state. It waits until the action animation is prepared, dresses the child in the outfit for the
 * child's sex, then starts the animation. When the animation finishes, its callback releases the
 * clip and effects, starts reverting the clothes and returns the child to the normal standing
 * state.
 */
using System.Collections;
using System.Collections.Generic;
using LoveDance.Client.Data.Child;
using LoveDance.Client.Data;
using LoveDance.Client.Loader;
using UnityEngine;
using LoveDance.Client.Logic.Child;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Item;

public class ChildRoomProsData
{
    /// <summary>
    /// Returns at once because the work runs frame by frame on the shared runner, so callers cannot
    /// rely on the child being dressed or animating when this returns.
    /// </summary>
    public static void PlayRoomInterAct(NewChild playChild, uint itemId)
    {
        MainCoroutine.mainCoroutine.StartCoroutine(PrepareUseResultRes(playChild, itemId));
    }
    static IEnumerator PrepareUseResultRes(NewChild playChild, uint itemId)
    {
        ChildPropInfo newInfo = ItemDataMgr.GetChildPropsInfo(itemId);
        // A null child, a missing style or an unknown item id ends the coroutine without any state
        // change.
        if (playChild != null)
        {
            ChildStyle curStyle = playChild.NewChildStyle;
            if (curStyle != null && newInfo != null)
            {
                playChild.SetChildStyleState(ChildStageState.UseRoomProps, ChildStateType.Stand);
                var itor = curStyle.PrepareChildAniByName(newInfo.ActionID);
                // Drives the preparation enumerator by hand, one step per frame, and discards its
                // yielded values; playback starts only after it reports completion.
                while (itor.MoveNext())
                    yield return null;
                if (playChild.ChildAttrData.IsBoy)
                    ChangeChildCloth(playChild, newInfo.BoyItemCloth);
                else
                    ChangeChildCloth(playChild, newInfo.GrilItemCloth);

                
                PlayUseResult(playChild, curStyle, newInfo);
            }
        }
    }

    static void ChangeChildCloth(NewChild playChild, List<uint> itemCloth)
    {
        if (itemCloth != null)
        {
            for (int i = 0; i < itemCloth.Count; i++)
            {
                CItemInfo itemInfo = ItemDataMgr.GetByID(itemCloth[i]);
                ChildManager.TryOnCloth(playChild, itemInfo);
            }
        }
    }

    static void PlayUseResult(NewChild playChild, ChildStyle curStyle, ChildPropInfo newInfo)
    {
        if (curStyle != null && newInfo != null)
        {
            PlayAnimationInfo playAniInfo = ResDataMgr.GetAniInfoByID(newInfo.ActionID);
            if (playAniInfo != null)
            {
                curStyle.PlayAniByName(playAniInfo.AnimationName, () =>
                {
                    CallBack_PlayUseResult(playChild, newInfo);
                });
            }
        }
    }

    static void CallBack_PlayUseResult(NewChild playChild, ChildPropInfo newInfo)
    {
        ReleseUseResultRes(playChild, newInfo);
        if (playChild != null)
        {
            playChild.SetChildStyleState(ChildStageState.Normal, ChildStateType.Stand);
        }
    }

    static void ReleseUseResultRes(NewChild playChild, ChildPropInfo newInfo)
    {
        if (newInfo != null && playChild != null)
        {
            ChildStyle curStyle = playChild.NewChildStyle;
            if (curStyle != null)
            {
                curStyle.RemoveClipByID(newInfo.ActionID);
            }
            for (int actIndex = 0; actIndex < newInfo.Model.Count; actIndex++)
            {
                EffectLoader.ReleaseEffect(newInfo.Model[actIndex], null);
            }
            // Cloth reverting runs as its own coroutine, so CallBack_PlayUseResult sets the normal
            // state before the revert has finished.
            MainCoroutine.mainCoroutine.StartCoroutine(RevertCloth(playChild));
        }
    }

    static IEnumerator RevertCloth(NewChild playChild)
    {
        // Unlike the preparation loop, this forwards each yielded value, so yield instructions
        // from the revert still take effect.
        var itor = ChildData.RevertChildCloth(playChild);
        while (itor.MoveNext())
            yield return itor.Current;
    }
}
