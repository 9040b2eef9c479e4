namespace LoveDance.Client.Common
{
    /// <summary>
    /// Kind of reward of one check-in day; None until assigned.
    /// </summary>
    public enum SigninRewardType
    {
        None
    }
}
