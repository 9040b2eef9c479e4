/*
 * Decodes the server's reply about one player into a new PersonInfo, which reads every field from
 * the buffer itself.
 */
namespace LoveDance.Client.Network.Wedding
{
    public class GameMsg_S2C_GetPersonInfoResult : GameMsgBase
    {
        public PersonInfo personInfo;

        public GameMsg_S2C_GetPersonInfoResult()
            : base(GameMsgType.MSG_S2C_GetPersonInfoResult)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // A new object on each decode, so no field from an earlier read survives.
            personInfo = new PersonInfo();
            personInfo.doDecode(DataIn);
            return true;
        }
    }
}
