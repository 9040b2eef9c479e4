namespace LoveDance.Client.Network.Wedding
{
    /// <summary>
    /// Tells that the couple information changed; it carries no values.
    /// </summary>
    public class GameMsg_S2C_GetCoupleInfoResult : GameMsgBase
    {
        public GameMsg_S2C_GetCoupleInfoResult()
            : base(GameMsgType.MSG_S2C_GetCoupleInfoResult)
        {
        }
    }
}
