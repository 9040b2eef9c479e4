/*
 * Reads one favor level record: the level as a single byte, widened into the uint ID, then a
 * '|'-separated string of greeting ids that are parsed into bytes.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.StarShow
{
    /// <summary>
    /// A favor level and the greetings it answers with, read as a '|' separated string of ids.
    /// </summary>
    public class CStarShowFavorInfo : IStaticDataBase
    {
        private uint m_ID;
        private List<byte> m_GreedArr = new List<byte>();

        public uint ID
        {
            get { return m_ID; }
        }

        public List<byte> GreedArr
        {
            get { return m_GreedArr; }
        }

        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            m_ID = file.ReadByte();
            string[] greets = file.ReadStringArr('|');
            byte greetId = 0;
            for (int i = 0; i < greets.Length; i++)
            {
                // byte.TryParse rejects any piece that is not integer text from 0 to 255, and that
                // piece is skipped without failing the load; for example, "1|x|300|3" gives [1,
                // 3].
                if (byte.TryParse(greets[i], out greetId))
                {
                    m_GreedArr.Add(greetId);
                }
            }
            return true;
        }
    }
}
