namespace LoveDance.Client.Common
{
    public interface IRewardBase
    {
    }
}
