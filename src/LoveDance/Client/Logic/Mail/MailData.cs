namespace LoveDance.Client.Logic.Mail
{
    /// <summary>
    /// The player's mails not read yet, as the server counts them (MailLogic).
    /// </summary>
    public class MailData
    {
        private static int s_NewMailCount = 0;

        public static void UpdateNewMailCount(int count)
        {
            s_NewMailCount = count > 0 ? count : 0;
        }

        public static bool HasUnReadMail()
        {
            return s_NewMailCount > 0;
        }
    }
}
