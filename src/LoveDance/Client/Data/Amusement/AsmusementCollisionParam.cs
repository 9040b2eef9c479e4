/*
 * Plain holder for a speed and a time value.
 */
namespace LoveDance.Client.Data.Amusement
{
    public class AsmusementCollisionParam
    {
        public float m_Speed;

        public float m_Time;
    }
}
