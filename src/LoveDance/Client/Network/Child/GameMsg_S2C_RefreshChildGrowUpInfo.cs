/*
 * Server refresh of a child's grow-up info; the ChildGrowUpAttr is created once with the message,
 * and doDecode fills that same instance in place each time.
 */
namespace LoveDance.Client.Network.Child
{
    public class GameMsg_S2C_RefreshChildGrowUpInfo : GameMsgBase
    {
        public ChildGrowUpAttr m_GrowUpInfo = new ChildGrowUpAttr();

        public GameMsg_S2C_RefreshChildGrowUpInfo() : base(GameMsgType.MSG_S2C_RefreshChildGrowUpInfo)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            if (DataIn == null)
            {
                return false;
            }
            m_GrowUpInfo.DoDecode(DataIn);
            return true;
        }
    }
}
