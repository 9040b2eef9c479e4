/*
 * Plays one named animation on a player: the constructor stores player, name, duration and wrap
 * mode, and Execute hands them to RoleStyle.PlayNamedAnimation.
 */
using UnityEngine;

/// <summary>
/// 让角色播放一个动作（按动作名加载），duration大于0时播完这么久回到站立
/// </summary>
public class Command_PlayerAnimation : Command
{
    private PlayerBase m_Player = null;
    private string m_AniName = null;
    private float m_Duration = 0f;
    private WrapMode m_WrapMode = WrapMode.Once;

    public Command_PlayerAnimation(PlayerBase player, string aniName, float duration, WrapMode wrapMode)
    {
        m_Player = player;
        m_AniName = aniName;
        m_Duration = duration;
        m_WrapMode = wrapMode;
    }

    public override void Execute()
    {
        if (m_Player != null && m_Player.RoleStyle != null && !string.IsNullOrEmpty(m_AniName))
        {
            // The coroutine runs on the player, so Execute returns at once and the animation stops
            // if that player object is disabled or destroyed.
            m_Player.StartCoroutine(m_Player.RoleStyle.PlayNamedAnimation(m_AniName, m_Duration, m_WrapMode));
        }
    }
}
