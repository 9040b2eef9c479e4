namespace LoveDance.Client.Common
{
    /// <summary>
    /// The count-down before a match's music: Ready, then Go. A timeline event carries it as a
    /// byte (CMatchBase.AddCountDown), and its receivers unbox it as a byte.
    /// </summary>
    public enum MatchCountDown : byte
    {
        Ready = 0,
        Go = 1,
    }
}
