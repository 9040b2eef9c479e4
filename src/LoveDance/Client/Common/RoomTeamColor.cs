/*
 * Byte team colors for team mode, where NONE (0) means the player is on no team.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 组队模式中的队伍颜色；RoomPlayer.TeamColor按这个值保存
    /// </summary>
    public enum RoomTeamColor : byte
    {
        NONE = 0,
        RED = 1,
        BLUE = 2,
    }
}
