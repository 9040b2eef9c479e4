/*
 * Unlock condition that lists items the player must own. Load reads a ushort count followed by
 * that many uint item ids. Tips turns those ids into one line of item names.
 */
using System.Collections.Generic;
using System.Text;
using LoveDance.Client.Common;
namespace LoveDance.Client.Data.Chat
{
    /// <summary>
    /// 拥有衣服
    /// </summary>
    public class CChatUnlockOwnCloth : ISkinUnlock
    {
        private List<uint> m_OwnClothList;
        private string[] m_TipsCache = null;

        public CChatUnlockOwnCloth()
        {
        }

        public ChatUnlockType Key
        {
            get;
            set;
        }

        public string[] Tips
        {
            // Joins the item names with the separator from the "All_Comma" tip, so two ids give
            // "NameA<sep>NameB". The result goes in slot 1, with slot 0 null. While the list is
            // null the cache is not built and null is returned.
            get
            {
                if (m_TipsCache == null && m_OwnClothList != null)
                {
                    StringBuilder sb = new StringBuilder();
                    string separator = Data.Tips.SystemTips.GetTipsContent("All_Comma");
                    for (int i = 0; i < m_OwnClothList.Count; i++)
                    {
                        if (i != 0)
                        {
                            sb.Append(separator);
                        }
                        sb.Append(StaticData.ItemDataMgr.GetItemName(m_OwnClothList[i]));
                    }

                    m_TipsCache = new string[] 
                    {
                        null,
                        sb.ToString()
                    };
                }
                return m_TipsCache;
            }
        }

        public bool IsDataValid
        {
            get { return Key != ChatUnlockType.None; }
        }

        public bool Load(XQFileStream file)
        {
            if (file != null && file.IsOpen())
            {
                ushort count = file.ReadUShort();
                // A count of 0 leaves m_OwnClothList null, so Tips then returns null rather than
                // an empty string.
                if (count > 0)
                {
                    m_OwnClothList = new List<uint>();
                    for (int i = 0; i < count; i++)
                    {
                        m_OwnClothList.Add(file.ReadUInt());
                    }
                }
                return true;
            }
            return false;
        }

    }
}
