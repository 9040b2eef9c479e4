namespace LoveDance.Client.Data.HeadBorder
{
    /// <summary>
    /// A photo box (head border): how long it lasts once given, in seconds (-1 for ever).
    /// </summary>
    public class CHeadBorderInfo
    {
        private int m_nValidTime = -1;

        public int ValidTime
        {
            get { return m_nValidTime; }
        }
    }
}
