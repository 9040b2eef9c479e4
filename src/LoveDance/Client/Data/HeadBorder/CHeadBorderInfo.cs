namespace LoveDance.Client.Data.HeadBorder
{
    /// <summary>
    /// A photo box (head border): its id, the icon it is drawn with and how long it lasts once
    /// given, in seconds (-1 for ever).
    /// </summary>
    public class CHeadBorderInfo
    {
        public ushort m_nID;
        public string m_strIcon = string.Empty;
        public int m_nValidTime = -1;

        public int ValidTime
        {
            get { return m_nValidTime; }
        }
    }
}
