namespace LoveDance.Client.Common
{
    public class InstanceBase<T> where T : new()
    {
    }
}
