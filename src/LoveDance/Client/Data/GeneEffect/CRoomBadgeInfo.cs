using LoveDance.Client.Common;

namespace LoveDance.Client.Data.GeneEffect
{
    /// <summary>
    /// One row of the room badge table: the badge id (a room's colour), then the card's
    /// foreground, background and text background sprites.
    /// </summary>
    public class CRoomBadgeInfo : IStaticDataBase<byte>
    {
        public byte m_BadgeID;
        public CRoomSpriteInfo m_Foreground = new CRoomSpriteInfo();
        public CRoomSpriteInfo m_Background = new CRoomSpriteInfo();
        public CRoomSpriteInfo m_TxtBackground = new CRoomSpriteInfo();

        public byte Key
        {
            get { return m_BadgeID; }
        }

        public bool IsDataValid
        {
            get { return m_BadgeID > 0; }
        }

        public bool Load(XQFileStream file)
        {
            m_BadgeID = file.ReadByte();
            m_Foreground.Load(file);
            m_Background.Load(file);
            m_TxtBackground.Load(file);
            return true;
        }
    }
}
