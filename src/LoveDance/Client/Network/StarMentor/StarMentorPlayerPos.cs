namespace LoveDance.Client.Network.StarMentor
{
    public enum StarMentorPlayerPos
    {
    }
}
