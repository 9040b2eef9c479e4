/*
 * Abstract contract for the ceremony's outer scene script; concrete scenes implement the player
 * placement, and OldPlayerEnter also receives that player's CeremonyPlayerShowInfo.
 */
using LoveDance.Client.Network.DanceGroup;

namespace LoveDance.Client.Logic.DanceGroup
{
    /// <summary>
    /// 舞团仪式外场的场景脚本：场景中的玩家就位（bRefresh为true时主角留在原处），
    /// 新来的玩家站到入口，已在场的玩家站到服务器给的位置
    /// </summary>
    public abstract class ICeremonyOutScene : IScenceType
    {
        public abstract void PlayerEnterScene(bool bNewStyle, bool bRefresh);

        public abstract void NewPlayerEnter(PlayerBase player);

        public abstract void OldPlayerEnter(PlayerBase player, CeremonyPlayerShowInfo playerInfo);
    }
}
