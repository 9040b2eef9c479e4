using System.Collections.Generic;
using LoveDance.Client.Network.MagicArray;

namespace LoveDance.Client.Logic.MagicArray
{
    /// <summary>
    /// The magic arrays' configs, free calls and exchange list, as the server sends them
    /// (MagicArrayLogic), and which array and exchange the window is on.
    /// </summary>
    public class MagicArrayData
    {
        private static bool s_bIsOpen = false;
        private static List<MagicArrayInfo> s_ListMagicArray = new List<MagicArrayInfo>();

        public static uint m_nExchangeItemID = 0;
        public static List<MagicArrayExchangeInfo> m_ListExchangeInfo = new List<MagicArrayExchangeInfo>();

        // The array the window shows, and the money its exchange refreshes with.
        public static ushort m_nCurMagicArrayIndex = 0;
        public static byte m_nExchangeMoneyType = 0;
        public static int m_nExchangeMoneyCount = 0;

        public static bool IsOpen
        {
            get { return s_bIsOpen; }
        }

        /// <summary>Whether the server configures only one magic array.</summary>
        public static bool IsSingleData
        {
            get { return s_ListMagicArray.Count == 1; }
        }

        public static void SetConfig(bool isOpen, uint exchangeItemID, List<MagicArrayInfo> arrays)
        {
            s_bIsOpen = isOpen;
            m_nExchangeItemID = exchangeItemID;
            s_ListMagicArray = arrays;
        }

        /// <summary>
        /// The config of the magic array at this index, null when there is none.
        /// </summary>
        public static MagicArrayInfo GetMagicArrayInfoByIndex(ushort index)
        {
            for (int i = 0; i < s_ListMagicArray.Count; i++)
            {
                if (s_ListMagicArray[i].m_nIndex == index)
                {
                    return s_ListMagicArray[i];
                }
            }
            return null;
        }

        /// <summary>The array the window opens on: the first configured, 0 when none is.</summary>
        public static ushort GetDefaultShowMagicIndex()
        {
            return s_ListMagicArray.Count > 0 ? s_ListMagicArray[0].m_nIndex : (ushort)0;
        }

        /// <summary>
        /// Whether any magic array has a free call now.
        /// </summary>
        public static bool HasFreeCall()
        {
            for (int i = 0; i < s_ListMagicArray.Count; i++)
            {
                if (HasFreeCallByIndex(s_ListMagicArray[i].m_nIndex))
                {
                    return true;
                }
            }
            return false;
        }

        public static bool HasFreeCallByIndex(ushort index)
        {
            MagicArrayInfo info = GetMagicArrayInfoByIndex(index);
            return s_bIsOpen && info != null && info.m_nFreeChanceCD <= 0f;
        }

        /// <summary>The server says the array at this index has a free call again.</summary>
        public static void SetFreeCall(ushort index)
        {
            MagicArrayInfo info = GetMagicArrayInfoByIndex(index);
            if (info != null)
            {
                info.m_nFreeChanceCD = 0f;
            }
        }

        /// <summary>The exchange entries of a page of count entries, from page 0.</summary>
        public static List<MagicArrayExchangeInfo> GetExchangListBytePage(int page, int count)
        {
            List<MagicArrayExchangeInfo> list = new List<MagicArrayExchangeInfo>();
            for (int i = page * count; i < (page + 1) * count && i < m_ListExchangeInfo.Count; i++)
            {
                list.Add(m_ListExchangeInfo[i]);
            }
            return list;
        }
    }
}
