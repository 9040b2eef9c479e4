/*
 * Unlock condition that reads a uint like its base class but shows a system tip chosen by that
 * number.
 */
using LoveDance.Client.Data.Tips;
namespace LoveDance.Client.Data.Chat
{
    /// <summary>
    /// 永久开启
    /// </summary>
    public class CChatUnlockForever : CChatUnlockUint
    {
        public CChatUnlockForever()
        {
        }

        public override string[] Tips
        {
            // Not cached: every read looks up the tip keyed "Chat_Lock_Forever" followed by the
            // value, so 2 looks up "Chat_Lock_Forever2".
            get
            {
                return new string[] 
                {
                    null,
                    SystemTips.GetTipsContent("Chat_Lock_Forever" + m_Value)
                };
            }
        }

    }

}
