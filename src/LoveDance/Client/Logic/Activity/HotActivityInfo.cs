namespace LoveDance.Client.Logic.Activity
{
    /// <summary>
    /// One activity of the activity hall's picture list: its type (ActivityType) and its picture.
    /// </summary>
    public class HotActivityInfo
    {
        public byte m_ActivityType;
        public string m_PictureName = string.Empty;
    }
}
