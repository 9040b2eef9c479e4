/*
 * Keeps two paired characters looping couple animations. A preparation call fills two parallel
 * name lists, one male and one female, matched by index. It then drives each player's
 * PlayerInteractionStyle preparation frame by frame and plays a randomly chosen pair. When
 * PlayerAnimationEvent reports that an animation ended, a five-second countdown starts; OnUpdate,
 * which must be called with the frame time, counts it down and plays another random pair. All
 * members share the lists and the two player references, so a preparation call must run before the
 * timer has anything to play.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using LoveDance.Client.Common;
using LoveDance.Client.Logic.Role.StyleComponent;

/// <summary>
/// 情侣动作播放类
/// 两个角色结成情侣时，需要一直播放情侣动作
/// 这个类实现播放情侣动作功能
/// </summary>
public class Glob_CoupleControl : MonoBehaviour, IPlayerCoupleAni
{
    //监听动作结束的时间
    private const float c_fWaitTime = 5f;
    //两个角色对象
    private PlayerBase m_MalePlayer;
    private PlayerBase m_FemalePlayer;
    //动作结束计时间隔
    private float m_fInterval;
    //开始监听
    private bool m_StartWatch = false;

    //动作名称列表
    List<string> m_BoyAniList = new List<string>();
    /// <summary>
    /// Index i of the boy list pairs with index i of this list, so both lists must have the same
    /// count.
    /// </summary>
    List<string> m_GirlAniList = new List<string>();

    /// <summary>
    /// 实现IPlayerCoupleAni
    /// </summary>
    public GameObject MessageRisterGameobject
    {
        get
        {
            return gameObject;
        }
    }

    /// <summary>
    /// 接收动画结束事件
    /// </summary>
    /// <param name="newEvent"></param>
    public void PlayerAnimationEvent(AnimationEvent newEvent)
    {
        // Each end event restarts the countdown from 5 seconds rather than adding to it, so
        // several events close together still give one replay.
        m_fInterval = c_fWaitTime;
        m_StartWatch = true;
    }

    /// <summary>
    /// 动画结束计时
    /// </summary>
    /// <param name="deltaTime"></param>
    public void OnUpdate(float deltaTime)
    {
        if (m_StartWatch)
        {
            m_fInterval -= deltaTime;
            // With deltaTime 0.02 the interval reaches zero after about 250 calls; the timer then
            // disarms until the next end event.
            if (m_fInterval <= 0)
            {
                m_fInterval = c_fWaitTime;
                m_StartWatch = false;
                PlayAnimation();
            }
        }

    }

    /// <summary>
    /// 缓存动作名称
    /// 然后播放
    /// </summary>
    /// <param name="malePlayer"></param>
    /// <param name="femalePlayer"></param>
    /// <returns></returns>
    public IEnumerator PrepareCoupleAnimation(PlayerBase malePlayer, PlayerBase femalePlayer)
    {
        m_BoyAniList.Clear();
        m_GirlAniList.Clear();

        m_MalePlayer = malePlayer;
        m_FemalePlayer = femalePlayer;
        CoupleAni coupleAni = new CoupleAni();

        // Both lists are replaced by lists from CoupleAni: the male list is built with the male
        // player first, the female list with the players swapped.
        m_BoyAniList = coupleAni.GetListCoupleAni(true, true, malePlayer, femalePlayer);
        m_GirlAniList = coupleAni.GetListCoupleAni(true, false, femalePlayer, malePlayer);

        // A length mismatch would break index pairing, so the routine logs and ends without
        // preparing styles or playing.
        if (m_BoyAniList.Count != m_GirlAniList.Count)
        {
            UnityEngine.Debug.LogError("MagicArray couple animation data error");
            yield break;
        }

        IEnumerator itor = null;
        var style = malePlayer.RoleStyle as PlayerInteractionStyle;
        if (style != null)
        {
            itor = style.PrepareCoupleAnimation(true, this, m_BoyAniList);
            // The style's enumerator is driven by hand, one frame per step, so male preparation
            // finishes before female preparation starts. A player whose style is not a
            // PlayerInteractionStyle is skipped, but the pair is still played.
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
        style = femalePlayer.RoleStyle as PlayerInteractionStyle;
        if (style != null)
        {
            itor = style.PrepareCoupleAnimation(false, this, m_GirlAniList);
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
        PlayAnimation();
    }

    /// <summary>
    /// 新情侣动作，所有的数据已经在动作库中有了，传递情侣服饰信息中的动作名称就可以播放了
    /// </summary>
    /// <param name="malePlayer"></param>
    /// <param name="femalePlayer"></param>
    /// <param name="newInfo"></param>
    /// <returns></returns>
    public IEnumerator PrepareCoupleAnimation(PlayerBase malePlayer, PlayerBase femalePlayer, LoveDance.Client.Data.CoupleCloth.CoupleClothInfo newInfo)
    {
        m_BoyAniList.Clear();
        m_GirlAniList.Clear();

        m_MalePlayer = malePlayer;
        m_FemalePlayer = femalePlayer;
        CoupleAni coupleAni = new CoupleAni();

        // With clothing info, exactly one pair is used: its male and female action names. Without
        // it, the lists come from CoupleAni as in the other overload.
        if (newInfo != null)
        {
            m_BoyAniList.Add(newInfo.MaleActionName);
            m_GirlAniList.Add(newInfo.FemaleActionName);
        }
        else
        {
            m_BoyAniList = coupleAni.GetListCoupleAni(true, true, malePlayer, femalePlayer);
            m_GirlAniList = coupleAni.GetListCoupleAni(true, false, femalePlayer, malePlayer);
        }

        if (m_BoyAniList.Count != m_GirlAniList.Count)
        {
            UnityEngine.Debug.LogError("MagicArray couple animation data error");
            yield break;
        }

        IEnumerator itor = null;
        var style = malePlayer.RoleStyle as PlayerInteractionStyle;
        if (style != null)
        {
            itor = style.PrepareCoupleAnimation(true, this, m_BoyAniList);
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
        style = femalePlayer.RoleStyle as PlayerInteractionStyle;
        if (style != null)
        {
            itor = style.PrepareCoupleAnimation(false, this, m_GirlAniList);
            while (itor.MoveNext())
            {
                yield return null;
            }
        }
        PlayAnimation();
    }

    /// <summary>
    /// 清理数据
    /// </summary>
    public void ClearCachedData()
    {
        // Only the name lists are cleared and the player references stay, so a later timer expiry
        // finds no pair and plays nothing.
        m_BoyAniList.Clear();
        m_GirlAniList.Clear();
    }

    /// <summary>
    /// 播放动作
    /// 随机选择一组情侣动作播放
    /// </summary>
    private void PlayAnimation()
    {
        int aniCount = m_GirlAniList.Count;
        // Nothing plays when the lists are empty, as after ClearCachedData, or when their counts
        // differ.
        if (aniCount > 0 && m_GirlAniList.Count == m_BoyAniList.Count)
        {
            // The integer Random.Range excludes its upper bound: for 3 pairs the index is 0, 1 or
            // 2, and the same index picks both names.
            int aniIndex = UnityEngine.Random.Range(0, aniCount);
            string boyAni = m_BoyAniList[aniIndex];
            string girlAni = m_GirlAniList[aniIndex];

            PlayAnimation(m_MalePlayer, boyAni);
            PlayAnimation(m_FemalePlayer, girlAni);
        }
    }

    /// <summary>
    /// 播放某一玩家的某一动作
    /// </summary>
    /// <param name="player"></param>
    /// <param name="aniName"></param>
    private void PlayAnimation(PlayerBase player, string aniName)
    {
        // A missing link from player to animation component logs an error and skips only this
        // player; the partner's call runs on its own.
        if (player != null && player.RoleStyle != null && player.RoleStyle.OwnerAni != null)
        {
            AnimationClip clip = player.RoleStyle.OwnerAni.GetClip(aniName);
            if (clip != null)
            {
                // Rewind resets the clip to its start, so the cross-fade replays it from the
                // beginning even when it is already playing.
                player.RoleStyle.OwnerAni.Rewind(aniName);
                player.RoleStyle.OwnerAni.CrossFade(aniName);
            }
            else
            {
                UnityEngine.Debug.LogError("Glob_CoupleControl.PlayAnimation Error: aniName=" + aniName + "is null");
            }
        }
        else
        {
            UnityEngine.Debug.LogError("player is null");
        }
    }
}
