/*
 * Every overload broadcasts one named TIPBOX_ message through Messenger in DONT_REQUIRE_LISTENER
 * mode. The shorter overloads forward to longer ones and fill in null for the callbacks they lack.
 * The listener tells the argument lists apart only by message name, so each name must stay paired
 * with the same generic argument types on both sides, or the broadcast will not reach the handler
 * that expects it.
 */
using LoveDance.Client.Common.Messengers;

namespace LoveDance.Client.Logic.Tips
{
    /// <summary>
    /// Asks the prompt box (TipsBoxControlTemp) for an OK or a Yes/No prompt through the TIPBOX_
    /// messages it listens to. A Yes/No prompt given no No callback only answers Yes; nothing is
    /// shown while no prompt box exists.
    /// </summary>
    public class TipsBoxMgr
    {
        public static void ShowOKTipsBox(string strTips)
        {
            // With only two arguments, (string, CallBKNoData) is the only match, so this forwards
            // with no OK callback.
            ShowOKTipsBox(strTips, (CallBKNoData)null);
        }

        public static void ShowOKTipsBox(string strTips, CallBKNoData okCallback)
        {
            // Because of DONT_REQUIRE_LISTENER, a broadcast with no listener is dropped instead of
            // raising an error, so callers need not check first.
            Messenger<string, CallBKNoData>.Broadcast("TIPBOX_SHOW_OK_PARAM2", strTips, okCallback, MessengerMode.DONT_REQUIRE_LISTENER);
        }

        public static void ShowOKTipsBox(string strTips, string strOK, CallBKNoData okCallback)
        {
            // strOK is sent along with the text, so a caller can set its own caption for the OK
            // button.
            Messenger<string, string, CallBKNoData>.Broadcast("TIPBOX_SHOW_OK_PARAM2_2", strTips, strOK, okCallback, MessengerMode.DONT_REQUIRE_LISTENER);
        }

        public static void ShowOKTipsBox(string strTips, CallBKWithData okCallback, object okData)
        {
            // okData is sent in the same message as okCallback, and the two stay paired for the
            // listener.
            Messenger<string, CallBKWithData, object>.Broadcast("TIPBOX_SHOW_OK_PARAM3", strTips, okCallback, okData, MessengerMode.DONT_REQUIRE_LISTENER);
        }

        public static void ShowOKTipsBox(string strTips, string strOK, CallBKWithData okCallback, object okData)
        {
            Messenger<string, string, CallBKWithData, object>.Broadcast("TIPBOX_SHOW_OK_PARAM4", strTips, strOK, okCallback, okData, MessengerMode.DONT_REQUIRE_LISTENER);
        }

        public static void ShowYesNoTipsBox(string strTips)
        {
            // The casts are needed here. With bare nulls, the three-argument overloads taking
            // (string, CallBKNoData) or (CallBKWithData, object) would also match, and the call
            // would be ambiguous.
            ShowYesNoTipsBox(strTips, (CallBKNoData)null, (CallBKNoData)null);
        }

        public static void ShowYesNoTipsBox(string strTips, CallBKNoData yesCallback)
        {
            // Passes a null No callback, so only the Yes answer reaches caller code.
            ShowYesNoTipsBox(strTips, yesCallback, (CallBKNoData)null);
        }

        public static void ShowYesNoTipsBox(string strTips, CallBKNoData yesCallback, CallBKNoData noCallback)
        {
            Messenger<string, CallBKNoData, CallBKNoData>.Broadcast("TIPBOX_SHOW_YRSNO_PARAM3", strTips, yesCallback, noCallback, MessengerMode.DONT_REQUIRE_LISTENER);
        }

        public static void ShowYesNoTipsBox(string strTips, string strYes, CallBKNoData yesCallback)
        {
            // Forwards with a null No callback and keeps the custom Yes caption.
            ShowYesNoTipsBox(strTips, strYes, yesCallback, (CallBKNoData)null);
        }

        public static void ShowYesNoTipsBox(string strTips, string strYes, CallBKNoData yesCallback, CallBKNoData noCallback)
        {
            Messenger<string, string, CallBKNoData, CallBKNoData>.Broadcast("TIPBOX_SHOW_YRSNO_PARAM4", strTips, strYes, yesCallback, noCallback, MessengerMode.DONT_REQUIRE_LISTENER);
        }

        public static void ShowYesNoTipsBox(string strTips, CallBKWithData yesCallback, object yesData)
        {
            // Sends null for both the No callback and its data, so only Yes calls back, with
            // yesData.
            ShowYesNoTipsBox(strTips, yesCallback, yesData, null, null);
        }

        public static void ShowYesNoTipsBox(string strTips, CallBKWithData yesCallback, object yesData, CallBKWithData noCallback, object noData)
        {
            Messenger<string, CallBKWithData, object, CallBKWithData, object>.Broadcast("TIPBOX_SHOW_YRSNO_PARAM5", strTips, yesCallback, yesData, noCallback, noData, MessengerMode.DONT_REQUIRE_LISTENER);
        }

        public static void ShowYesNoTipsBox(string strTips, string strYes, CallBKWithData yesCallback, object yesData, CallBKWithData noCallback, object noData)
        {
            Messenger<string, string, CallBKWithData, object, CallBKWithData, object>.Broadcast("TIPBOX_SHOW_YRSNO_PARAM6", strTips, strYes, yesCallback, yesData, noCallback, noData, MessengerMode.DONT_REQUIRE_LISTENER);
        }
    }
}
