namespace LoveDance.Client.Network.Child
{
    public class ChildAttr
    {
    }
}
