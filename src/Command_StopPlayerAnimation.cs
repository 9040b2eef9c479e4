/*
 * Returns a player to the standing move animation on Execute, skipping a missing player or
 * RoleStyle.
 */
using LoveDance.Client.Common;

/// <summary>
/// 停下角色的动作，回到站立
/// </summary>
public class Command_StopPlayerAnimation : Command
{
    private PlayerBase m_Player = null;

    public Command_StopPlayerAnimation(PlayerBase player)
    {
        m_Player = player;
    }

    public override void Execute()
    {
        if (m_Player != null && m_Player.RoleStyle != null)
        {
            m_Player.RoleStyle.PlayMoveAnimation(AniMoveState.Stand);
        }
    }
}
