namespace LoveDance.Client.Common
{
    /// <summary>
    /// Where a league period stands, in time order: not yet open, announced, open for entry, then
    /// the matches from their beginning through the stages to their end, and the results being
    /// settled.
    /// </summary>
    public enum Schedule : byte
    {
        None = 0,
        Next,
        Forecast,
        Enterable,
        Beming,
        Stage1,
        Stage2,
        Stage3,
        End,
        Clearing,
    }
}
