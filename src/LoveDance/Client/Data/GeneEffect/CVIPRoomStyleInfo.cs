using LoveDance.Client.Common;

namespace LoveDance.Client.Data.GeneEffect
{
    /// <summary>
    /// One row of the VIP room style table: the VIP rank (int), then the card's two foreground
    /// sprites, its background and its text background.
    /// </summary>
    public class CVIPRoomStyleInfo : IStaticDataBase<int>
    {
        public int m_VIPRank;
        public CRoomSpriteInfo m_Foreground = new CRoomSpriteInfo();
        public CRoomSpriteInfo m_Foreground2 = new CRoomSpriteInfo();
        public CRoomSpriteInfo m_Background = new CRoomSpriteInfo();
        public CRoomSpriteInfo m_TxtBackground = new CRoomSpriteInfo();

        public int Key
        {
            get { return m_VIPRank; }
        }

        public bool IsDataValid
        {
            get { return m_VIPRank > 0; }
        }

        public bool Load(XQFileStream file)
        {
            m_VIPRank = file.ReadInt();
            m_Foreground.Load(file);
            m_Foreground2.Load(file);
            m_Background.Load(file);
            m_TxtBackground.Load(file);
            return true;
        }
    }
}
