/*
 * Passes the server's count of unread mails to MailData. MailData clamps a negative count to zero,
 * so HasUnReadMail then reads false.
 */
using LoveDance.Client.Network;
using LoveDance.Client.Network.Mail;

namespace LoveDance.Client.Logic.Mail
{
    /// <summary>
    /// The mail's server answers: the count of mails not read goes to MailData.
    /// </summary>
    public class MailLogic : BaseLogic
    {
        public MailLogic(NetMsgObserver netObserver)
            : base(netObserver)
        {
        }

        public static MailLogic CreateLogic(NetMsgObserver netObserver)
        {
            return new MailLogic(netObserver);
        }

        public override void RegistNetMessage()
        {
            base.RegistNetMessage();

            // The only handler added on top of the base registration.
            NetObserver.AddNetMsgProcessor(GameMsgType.MSG_S2C_UNREADMAIL, OnUnReadMail);
        }

        private void OnUnReadMail(GameMsgBase msg)
        {
            GameMsg_S2C_UnReadMail res = msg as GameMsg_S2C_UnReadMail;
            // Anything that is not a GameMsg_S2C_UnReadMail casts to null and leaves the stored
            // count as it was.
            if (res != null)
            {
                MailData.UpdateNewMailCount(res.m_nCount);
            }
        }
    }
}
