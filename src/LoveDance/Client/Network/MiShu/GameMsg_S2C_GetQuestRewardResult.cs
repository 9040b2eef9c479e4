namespace LoveDance.Client.Network.MiShu
{
    public class GameMsg_S2C_GetQuestRewardResult : GameMsgBase
    {
        public GameMsg_S2C_GetQuestRewardResult()
            : base(GameMsgType.MSG_S2C_GetQuestRewardResult)
        {
        }
    }
}
