namespace LoveDance.Client.Network.Child
{
    public class ChildExploreDock
    {
    }
}
