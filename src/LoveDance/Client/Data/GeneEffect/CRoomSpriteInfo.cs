using LoveDance.Client.Common;

namespace LoveDance.Client.Data.GeneEffect
{
    /// <summary>
    /// A sprite of a room card's look in the effect table: its atlas name, then its sprite name.
    /// </summary>
    public class CRoomSpriteInfo
    {
        public string m_AtalasName = string.Empty;
        public string m_SpriteName = string.Empty;

        public void Load(XQFileStream file)
        {
            m_AtalasName = file.ReadString();
            m_SpriteName = file.ReadString();
        }
    }
}
