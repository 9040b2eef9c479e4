
/*
 * Anti-addiction tips from the server and the client's report of its adult flag. The tip reply
 * decodes two strings, and the adult report encodes one byte.
 */
namespace LoveDance.Client.Network.AntiAddictionTip
{
    public class GameMsg_S2C_AntiAddictionTip : GameMsgBase
    {
        public string m_strTipText = string.Empty;
        public string m_strChatTipsText = string.Empty;

        public GameMsg_S2C_AntiAddictionTip()
            : base((int)GameMsgType.MSG_S2C_AntiAddictionTip)
        {

        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // The tip text is read before the chat tip text. Both start as empty strings until a
            // decode assigns them.
            m_strTipText = DataIn.GetPerfixString();
            m_strChatTipsText = DataIn.GetPerfixString();
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_AntiAddictionTip();
        }
    }

    public class GameMsg_C2S_SynAdult : GameMsgBase
    {
        public byte m_nAdult;
        public GameMsg_C2S_SynAdult()
            : base((int)GameMsgType.MSG_C2S_SyncAdult)
        {
        }

        public override bool doEncode(NetWriteBuffer DataOut)
        {
            DataOut.PutByte(m_nAdult);
            return true;
        }
    }
}
