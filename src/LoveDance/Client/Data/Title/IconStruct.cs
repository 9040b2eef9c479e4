using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Title
{
    /// <summary>
    /// Where a title's picture comes from and its name there: a sprite of the title atlas or a
    /// particle effect. Read as a source byte and a name string.
    /// </summary>
    public class IconStruct
    {
        public TitleResFrom m_FlagType = TitleResFrom.None;
        public string m_strName = string.Empty;

        public TitleResFrom GetFlagType
        {
            get { return m_FlagType; }
        }

        public bool Load(ref XQFileStream file)
        {
            m_FlagType = (TitleResFrom)file.ReadByte();
            m_strName = file.ReadString();
            return true;
        }
    }
}
