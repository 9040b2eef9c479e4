using LoveDance.Client.Common;

namespace LoveDance.Client.Data.StarShow
{
    /// <summary>
    /// A greeting the agent answers with: an id and the action played.
    /// </summary>
    public class CStarShowGreetInfo : IStaticDataBase
    {
        private uint m_ID;

        public uint ID
        {
            get { return m_ID; }
        }

        public string Action { get; private set; }

        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            m_ID = file.ReadByte();
            Action = file.ReadString();
            return true;
        }
    }
}
