/*
 * Two byte code sets. AnnounceType has no None member, so its default, 0, is Announce.
 */
namespace LoveDance.Client.Logic.Announcement
{
    public enum AnnounceType : byte
    {
        Announce = 0,
        Active = 1,
        News = 2,
    }

    public enum HyperlinkType : byte
    {
        None = 0,
        Mall = 1,
        Recharge = 2,
    }
}
