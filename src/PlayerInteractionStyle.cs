/*
 * Loads named motion clips onto the role for interaction and showcase poses, optionally with one
 * effect that is loaded, instanced on the role and released again. Every clip loader goes through
 * the base style's LoadNamedAnimation, which records each clip so the base BeRemoved can release
 * it. The effect is held apart in two fields: the name loaded through EffectLoader and the live
 * instance. PrepareAnimationWithEffect loads clip and effect ahead of PlayAnimationWithEffect,
 * which plays the clip and instantiates the effect on the role. BeRemoved hands back both the
 * clips and the effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Loader;

/// <summary>
/// 角色做动作（互动、展示）时的表现：按名字加载并播放动作，动作可以带特效
/// </summary>
public class PlayerInteractionStyle : PlayerStyle
{
    /// <summary>
    /// Live effect instance parented to the owner; each PlayAnimationWithEffect replaces it.
    /// </summary>
    private GameObject m_Effect = null;
    /// <summary>
    /// Name of the effect loaded through EffectLoader, kept so ReleaseEffect can release it; null
    /// means there is nothing to release.
    /// </summary>
    private string m_EffectName = null;

    public override PlayerStyleType StyleType
    {
        get
        {
            return PlayerStyleType.Interaction;
        }
    }

    public IEnumerator LoadAnimation(string clipName, string aniName, WrapMode wrapMode, bool bPlay)
    {
        return LoadAnimation(clipName, aniName, wrapMode, bPlay, true);
    }

    /// <summary>
    /// 加载动作片段clipName，以aniName加到身上；bPlay时加好后播放
    /// </summary>
    public IEnumerator LoadAnimation(string clipName, string aniName, WrapMode wrapMode, bool bPlay, bool bShowLoading)
    {
        // The inner loader is stepped by hand, one step per frame; whatever it yields is not
        // handed to Unity, so any wait inside it counts as one frame.
        IEnumerator itor = LoadNamedAnimation(clipName, aniName, wrapMode);
        while (itor.MoveNext())
        {
            yield return null;
        }
        // Playing rewinds before crossfading, so a clip that is already playing starts over.
        if (bPlay)
        {
            PlaySingleAnimation(aniName);
        }
    }

    public IEnumerator LoadAnimations(List<string> aniNames, WrapMode wrapMode)
    {
        for (int i = 0; i < aniNames.Count; i++)
        {
            // Each clip's own name is also its animation name, and nothing is played.
            IEnumerator itor = LoadAnimation(aniNames[i], aniNames[i], wrapMode, false, false);
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
    }

    /// <summary>
    /// 变身后的动作：按角色的变身ID从变身动作表取男或女的一组动作加载
    /// </summary>
    public IEnumerator LoadTransformAni(bool bShowLoading)
    {
        if (OwnerPlayer == null || OwnerPlayer.RoleAttr == null)
        {
            yield break;
        }
        LoveDance.Client.Data.PlayerMotion.CTransformAni transformAni = LoveDance.Client.Data.StaticData.TransformAniMgr.GetTransAniById(OwnerPlayer.RoleAttr.TransformID);
        if (transformAni == null)
        {
            yield break;
        }
        // A role that is not a boy gets the woman's list.
        List<string> aniNames = OwnerPlayer.RoleAttr.IsBoy ? transformAni.ManAniName : transformAni.WomanAniName;
        for (int i = 0; i < aniNames.Count; i++)
        {
            IEnumerator itor = LoadAnimation(aniNames[i], aniNames[i], WrapMode.Loop, false, bShowLoading);
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
    }

    /// <summary>
    /// 加载情侣动作：男女各自的一组动作
    /// </summary>
    public IEnumerator PrepareCoupleAnimation(bool isBoy, Object owner, List<string> aniNames)
    {
        return LoadAnimations(aniNames, WrapMode.Loop);
    }

    /// <summary>
    /// 加载动作和它的特效
    /// </summary>
    public IEnumerator PrepareAnimationWithEffect(string clipName, string effectName, bool bShowLoading)
    {
        IEnumerator itor = LoadAnimation(clipName, clipName, WrapMode.Once, false, bShowLoading);
        while (itor.MoveNext())
        {
            yield return null;
        }
        // The previous effect is released before the new one loads, so only one effect name is
        // held at a time; the name is stored only after its load finishes.
        if (!string.IsNullOrEmpty(effectName))
        {
            ReleaseEffect();
            itor = EffectLoader.LoadEffectSync(effectName);
            while (itor.MoveNext())
            {
                yield return null;
            }
            m_EffectName = effectName;
        }
    }

    /// <summary>
    /// 播放动作，同时在角色身上放出特效
    /// </summary>
    public void PlayAnimationWithEffect(string clipName, string effectName, bool bLoop)
    {
        PlaySingleAnimation(clipName);
        if (string.IsNullOrEmpty(effectName) || OwnerPlayer == null)
        {
            return;
        }
        // The old instance is destroyed first, so repeated plays keep a single effect on the role.
        if (m_Effect != null)
        {
            Object.Destroy(m_Effect);
        }
        GameObject source = EffectLoader.GetEffectSource(effectName);
        // If no source is loaded, an empty object with the effect's name is created instead, so
        // the parenting below still works.
        m_Effect = source != null ? (GameObject)Object.Instantiate(source) : new GameObject(effectName);
        // Parented at the owner's origin with no rotation, so the effect moves and turns with the
        // role.
        m_Effect.transform.parent = OwnerPlayer.cachedTransform;
        m_Effect.transform.localPosition = Vector3.zero;
        m_Effect.transform.localRotation = Quaternion.identity;
    }

    public override void BeRemoved()
    {
        base.BeRemoved();
        // The base releases the loaded clips first; then the effect instance and its name go.
        ReleaseEffect();
    }

    private void ReleaseEffect()
    {
        if (m_Effect != null)
        {
            Object.Destroy(m_Effect);
            m_Effect = null;
        }
        // Each half is checked on its own, so a second call does nothing.
        if (m_EffectName != null)
        {
            EffectLoader.ReleaseEffect(m_EffectName);
            m_EffectName = null;
        }
    }
}
