using LoveDance.Client.Network.Wedding;

namespace LoveDance.Client.Logic.Wedding
{
    /// <summary>
    /// 婚礼出门场景的场景脚本
    /// </summary>
    public abstract class IWeddingOutScene : IScenceType
    {
        /// <summary>
        /// 新来的宾客进入场景时放到场景里
        /// </summary>
        public abstract void NewPlayerEnter(WeddingRoomPlayer playerData, PlayerBase player);
    }
}
