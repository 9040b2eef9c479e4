using LoveDance.Client.Common;

namespace LoveDance.Client.Data.GeneEffect
{
    /// <summary>
    /// One row of the horn table: the horn type (a chat skin id) and the effect sprite its horn
    /// messages show; no effect name means a plain horn.
    /// </summary>
    public class ChatHornInfo : IStaticDataBase<byte>
    {
        public byte m_HornType;
        public string m_HornContentEffect = string.Empty;

        public byte Key
        {
            get { return m_HornType; }
        }

        public bool IsDataValid
        {
            get { return m_HornType > 0; }
        }

        public bool Load(XQFileStream file)
        {
            m_HornType = file.ReadByte();
            m_HornContentEffect = file.ReadString();
            return true;
        }
    }
}
