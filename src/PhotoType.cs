/// <summary>
/// Which of a player's photos a photo holder shows: the small head, the big one, the one with the
/// age mark, or the one on a friend's card.
/// </summary>
public enum PhotoType
{
    SELF = 0,
    PhotoBig,
    PHOTO_128Age,
    PT_FRIENDSOMEONE_MAIN,
}
