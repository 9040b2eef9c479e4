/*
 * Four record types for name parts: family names, male names, female names and symbols. Each loads
 * the same way: an id, then a ushort length, then a string of that length read into its field. The
 * ID property exposes the id so a manager can key its dictionaries by it.
 */
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.RoleName
{
    public class CRoleFamilyName : IStaticDataBase, IXQFileLoadable
    {
        public uint m_nID = 0;
        public string m_StrFamilyName = null;

        public uint ID { get { return m_nID; } }

        public bool Load(XQFileStream file)
        {
            // The ref overloads write straight into the fields. The length read next tells
            // ReadString how much text to take.
            file.ReadUInt(ref m_nID);
            ushort nTemp = 0;
            file.ReadUShort(ref nTemp);
            file.ReadString(ref m_StrFamilyName, nTemp);
            return true;
        }
    };

    public class CRoleMaleName : IStaticDataBase, IXQFileLoadable
    {
        public uint   m_nID      = 0;
        public string m_StrName  = null;

        public uint ID { get { return m_nID; } }

        public bool Load(XQFileStream file)
        {
            file.ReadUInt(ref m_nID);
            ushort nTemp = 0;
            file.ReadUShort(ref nTemp);
            file.ReadString(ref m_StrName, nTemp);
            return true;
        }
    };

    public class CRoleFemaleName : IStaticDataBase, IXQFileLoadable
    {
        public uint m_nID = 0;
        public string m_StrName = null;

        public uint ID { get { return m_nID; } }

        public bool Load(XQFileStream file)
        {
            file.ReadUInt(ref m_nID);
            ushort nTemp = 0;
            file.ReadUShort(ref nTemp);
            file.ReadString(ref m_StrName, nTemp);
            return true;
        }
    };

    public class CRoleNameSymbol : IStaticDataBase, IXQFileLoadable
    {
        public uint m_nID = 0;
        public string m_StrSymbol = null;

        public uint ID { get { return m_nID; } }

        public bool Load(XQFileStream file)
        {
            file.ReadUInt(ref m_nID);
            ushort nTemp = 0;
            file.ReadUShort(ref nTemp);
            file.ReadString(ref m_StrSymbol, nTemp);
            return true;
        }
    };
}
