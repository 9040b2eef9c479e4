
/*
 * Decodes a real-time info center change: a type byte, then the message id and its type byte, and
 * for change types other than 3 also a time value and a group byte.
 */
namespace LoveDance.Client.Network.MsgBox
{
    /// <summary>
    /// 实时消息推送
    /// </summary>
    public class GameMsg_S2C_InfoCenterChange : GameMsgBase
    {
        public MsgKeyInfo m_keyInfo;
        public byte m_nMsgType;
        public GameMsg_S2C_InfoCenterChange()
            : base(GameMsgType.Msg_S2C_InfoCenterNotification)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            //消息类型（1 为新增消息，2为删除消息 ，3 为全部标记为已读）
            m_nMsgType = DataIn.GetByte();
            m_keyInfo = new MsgKeyInfo();
            m_keyInfo.m_nID = DataIn.GetUInt();
            m_keyInfo.m_nType = DataIn.GetByte();
            // A type 3 body stops after the message type byte, so m_nTimeTicks and m_nGroupID stay
            // 0 for it.
            if (m_nMsgType != 3)
            {
                m_keyInfo.m_nTimeTicks = DataIn.GetUInt();
                m_keyInfo.m_nGroupID = DataIn.GetByte();
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_InfoCenterChange();
        }
    }
}
