namespace LoveDance.Client.Common
{
    public enum NetworkType
    {
    }
}
