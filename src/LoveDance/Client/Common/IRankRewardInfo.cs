namespace LoveDance.Client.Common
{
    public interface IRankRewardInfo
    {
    }
}
