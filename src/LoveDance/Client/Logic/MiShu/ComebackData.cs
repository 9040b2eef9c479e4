using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.MiShu
{
    /// <summary>
    /// The returning player's sign-in days. A claimed day (GetPlayerReturnRewardRes, which the
    /// quest window hands to GetComebackReward) reads FullSign and its item on screen is refreshed.
    /// </summary>
    public class ComebackData
    {
        // No message or table of the client carries the days, their rewards or which need signing: the list stays empty, nothing needs signing, and a day not claimed in this session reads None.
        public static bool m_bNeedSign = false;
        public static List<ComebackInfo> m_ComebackInfoList = new List<ComebackInfo>();

        private static Dictionary<int, SigninState> s_SigninStates = new Dictionary<int, SigninState>();
        private static Dictionary<int, OverlappedItemBase> s_ComebackItems = new Dictionary<int, OverlappedItemBase>();

        public static SigninState GetSigninState(int days)
        {
            SigninState state = SigninState.None;
            s_SigninStates.TryGetValue(days, out state);
            return state;
        }

        /// <summary>
        /// The item showing a day; it is refreshed when that day is claimed.
        /// </summary>
        public static void AddComebackItem(int days, OverlappedItemBase item)
        {
            s_ComebackItems[days] = item;
        }

        public static void GetComebackReward(int days)
        {
            s_SigninStates[days] = SigninState.FullSign;
            OverlappedItemBase item = null;
            if (s_ComebackItems.TryGetValue(days, out item) && item != null)
            {
                item.RefreshItem();
            }
        }
    }
}
