using LoveDance.Client.Common;

namespace LoveDance.Client.Data.StarShow
{
    /// <summary>
    /// A refresh tier: up to this many refreshes, this price.
    /// </summary>
    public class CStarShowRefreshInfo : IStaticDataBase
    {
        private uint m_ID;

        public uint ID
        {
            get { return m_ID; }
        }

        public int Price { get; private set; }

        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            m_ID = file.ReadUInt();
            Price = file.ReadInt();
            return true;
        }
    }
}
