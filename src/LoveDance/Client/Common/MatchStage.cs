namespace LoveDance.Client.Common
{
    /// <summary>
    /// Stage of a diamond league season, in the order they follow: sign-up (Empty), qualifiers,
    /// vote, the knock-out rounds, then Close. Code compares stages by order.
    /// </summary>
    public enum MatchStage : byte
    {
        Empty = 0,
        Qualifiers,
        Vote,
        Knockout,
        Final32,
        Final8,
        Semifinals,
        Finals,
        Close,
    }
}
