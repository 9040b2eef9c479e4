namespace LoveDance.Client.Common
{
    /// <summary>
    /// The tag of a '#' line of a match's stage text (CMatchStageInfo.AnalyseTag): ROUND lines
    /// hold a round's beat slots, PATEND closes a pattern; any other tag is None.
    /// </summary>
    public enum StageTag : byte
    {
        None = 0,
        Round = 1,
        PatEnd = 2,
    }
}
