/*
 * Send mail results as bytes, with only the values 0 and 37 named.
 */
namespace LoveDance.Client.Logic.Mail
{
    public enum SendMailResult : byte
    {
        SendMailSuc = 0,   //赠送成功
        CannotSend = 37,  //徒弟等级过低，赠送失败
    }
}
