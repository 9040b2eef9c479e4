/*
 * Int codes for how a character is currently shown, one for each scene or view it can appear in.
 */
namespace LoveDance.Client.Common
{
    /// <summary>
    /// 角色当前的表现方式
    /// </summary>
    public enum PlayerStyleType
    {
        None = 0,
        World = 1,
        Room = 2,
        Stage = 3,
        Amusement = 4,
        Interaction = 5,
        WeddingIn = 6,
        WeddingOut = 7,
        CeremonyOut = 8,
        Guide = 9,
        UIStyle = 10,
        Review = 11,
        PickUpItem = 12,
        Handbook = 13,
        PST_FullShow = 14,
        StyleType_Cabaret = 15,
        BigMamaPlayer = 16,
        BigMamaNpc = 17,
        /// <summary>
        /// An alias with the same value, 13, as Handbook, so the two names compare equal.
        /// </summary>
        PST_HandBook = Handbook,
    }
}
