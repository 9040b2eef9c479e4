/*
 * Plays a one-shot pick-up clip on the role and, once the clip's length has passed, calls back
 * with the value carried in the pick-up parameter.
 */
using System.Collections;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Loader;
using LoveDance.Client.Logic.Amusement;

/// <summary>
/// 抓娃娃拾取时的角色：不能走动，播完拾取动作后回调
/// </summary>
public class PlayerPickUpStyle : PlayerStyle
{
    public override PlayerStyleType StyleType
    {
        get
        {
            return PlayerStyleType.PickUpItem;
        }
    }

    /// <summary>
    /// 播放拾取动作，播完后以拾取的参数回调
    /// </summary>
    public void PlayAnimationEffect(string aniName, Callback<SceneBehaviourParam> onFinish, ScenePickUpParam param)
    {
        if (OwnerPlayer != null)
        {
            // The coroutine runs on the owner's component, so it stops if that object is
            // deactivated or destroyed.
            OwnerPlayer.StartCoroutine(PlayAndFinish(aniName, onFinish, param));
        }
    }

    private IEnumerator PlayAndFinish(string aniName, Callback<SceneBehaviourParam> onFinish, ScenePickUpParam param)
    {
        // A duration of 0 skips the return to the stand animation.
        IEnumerator itor = PlayNamedAnimation(aniName, 0f, WrapMode.Once);
        while (itor.MoveNext())
        {
            yield return null;
        }
        AnimationClip clip = AnimationLoader.GetAnimationClip(aniName);
        // E.g. a 1.5-second clip waits 1.5 seconds; a clip that is missing or zero-length calls
        // back right away.
        if (clip != null && clip.length > 0f)
        {
            yield return new WaitForSeconds(clip.length);
        }
        // No callback happens unless both the callback and the parameter exist.
        if (onFinish != null && param != null)
        {
            onFinish(param.m_Param);
        }
    }
}
