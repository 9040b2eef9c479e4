namespace LoveDance.Client.Common
{
    public enum MatchStage : ushort
    {
    }
}
