/*
 * Holds one level's unlock entry: the level, the function IDs it opens and their description
 * strings, read from an XQFileStream. Each list is stored as a ushort count followed by its items,
 * and ID returns the level.
 */
#region using
using System.Collections.Generic;
using LoveDance.Client.Common;
#endregion

namespace LoveDance.Client.Data.UnlockFunction
{
    public class LevelUnlockInfo : IStaticDataBase
    {
        /// <summary>
        /// 等级
        /// </summary>
        public ushort m_Level;

        /// <summary>
        /// 该等级开放的功能ID
        /// </summary>
        public List<uint> m_FunctionID = new List<uint>();

        /// <summary>
        /// 描述
        /// </summary>
        public List<string> m_Describe = new List<string>();

        public uint ID
        {
            get { return m_Level; }
        }

        public bool Load(XQFileStream file)
        {
            ushort len = 0;
            string pszAvatar = null;

            m_Level = file.ReadUShort();    // 等级

            // 功能ID
            ushort tempLenght = file.ReadUShort();
            // A count of 0 leaves the list empty. Load appends and does not clear.
            for (int i = 0; i < tempLenght; ++i)
            {
                uint tempFunctionID = file.ReadUInt();
                m_FunctionID.Add(tempFunctionID);
            }

            // 描述
            tempLenght = file.ReadUShort();
            for (int i = 0; i < tempLenght; ++i)
            {
                // Each description has its own ushort length read just before it. ReadString2 then
                // fills the shared pszAvatar variable, whose value is added to the list.
                len = file.ReadUShort();
                file.ReadString2(ref pszAvatar, len);
                m_Describe.Add(pszAvatar);
            }

            return true;
        }

    }
}
