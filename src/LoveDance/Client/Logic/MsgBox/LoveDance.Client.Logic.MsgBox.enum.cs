/*
 * Tip message kinds as byte codes, fixed by hand at 0 to 5.
 */
namespace LoveDance.Client.Logic.MsgBox
{
    public enum TipMsgType : byte
    {
        SelfWeddingAlert = 0,

        FriendWeddingAlert = 1,

        AuctionBidNotice = 2,

        DanceGroupInvitationAlert = 3,

        CeremonyNotice = 4,

        QuotaExtraReward = 5,
    }
}
