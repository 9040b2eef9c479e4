namespace LoveDance.Client.Common
{
    /// <summary>
    /// Which head photo of a player a Glob_UIPhoto shows: the small one of a list row (the first,
    /// also passed as 0), the big one of a detail page, the 128 one with the age mark, the one of a
    /// friend's main page.
    /// </summary>
    public enum PhotoType : byte
    {
        SELF = 0,
        PhotoBig,
        PHOTO_128Age,
        PT_FRIENDSOMEONE_MAIN,
    }
}
