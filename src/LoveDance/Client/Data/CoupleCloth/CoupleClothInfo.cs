/*
 * Reads one couple outfit row: two count-prefixed lists of cloth ids, male then female, followed
 * by the male action, female action and effect names. GetClothIDList then gives callers the list
 * for one sex.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.CoupleCloth
{
    /// <summary>
    /// 情侣装表的一行：男、女各自要穿的服饰，穿齐后两人的动作和特效。
    /// 表中一行为：ID uint，男服饰个数ushort和各服饰ID uint，女服饰个数ushort和各服饰ID uint，
    /// 男动作名、女动作名、特效名三个字符串。
    /// </summary>
    public class CoupleClothInfo : IStaticDataBase
    {
        private uint m_ID;
        private List<uint> m_MaleClothIDs = new List<uint>();
        private List<uint> m_FemaleClothIDs = new List<uint>();

        public string MaleActionName = string.Empty;
        public string FemaleActionName = string.Empty;
        public string EffectName = string.Empty;

        public uint ID
        {
            get { return m_ID; }
        }

        public bool Load(XQFileStream file)
        {
            m_ID = file.ReadUInt();
            // The male list comes before the female list in the stream, so swapping these two
            // calls would give each sex the other's outfit.
            m_MaleClothIDs = ReadIDs(file);
            m_FemaleClothIDs = ReadIDs(file);
            MaleActionName = file.ReadString();
            FemaleActionName = file.ReadString();
            EffectName = file.ReadString();
            return true;
        }

        private static List<uint> ReadIDs(XQFileStream file)
        {
            List<uint> ids = new List<uint>();
            // The count is a ushort prefix, so a list holds at most 65535 ids, and a count of 0
            // gives an empty list.
            ushort count = file.ReadUShort();
            for (ushort i = 0; i < count; i++)
            {
                ids.Add(file.ReadUInt());
            }
            return ids;
        }

        /// <summary>
        /// 该性别要穿的服饰，没有性别时为null
        /// </summary>
        public List<uint> GetClothIDList(Sex_Type sexType)
        {
            // Any other sex value returns null, so callers must check before iterating.
            if (sexType == Sex_Type.Male)
            {
                // This returns the stored list itself, so a caller that changes it changes this
                // row.
                return m_MaleClothIDs;
            }
            if (sexType == Sex_Type.Female)
            {
                return m_FemaleClothIDs;
            }
            return null;
        }
    }
}
