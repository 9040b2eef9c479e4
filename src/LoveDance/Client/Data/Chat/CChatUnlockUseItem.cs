/*
 * Unlock condition that lists items the player must use, each with a quantity. Load reads a ushort
 * count and then that many CChatUseItem records from the same stream. Tips turns the records into
 * one line of text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Chat
{
    /// <summary>
    /// 使用物品
    /// </summary>
    public class CChatUnlockUseItem : ISkinUnlock
    {
        private List<CChatUseItem> m_UseItemList;
        private string[] m_TipsCache = null;

        public CChatUnlockUseItem()
        {
        }

        public ChatUnlockType Key
        {
            get;
            set;
        }

        public string[] Tips
        {
            // Each entry becomes the item name, then the count, then the "ItemBag_Unit" tip text,
            // and entries are joined by the "All_Comma" separator. For example, item A with count
            // 2 and item B with count 1 give "A2<unit><sep>B1<unit>". The text is built once into
            // slot 1, with slot 0 null.
            get
            {
                if (m_TipsCache == null && m_UseItemList != null)
                {
                    StringBuilder sb = new StringBuilder();
                    CChatUseItem info = null;
                    string separator = Data.Tips.SystemTips.GetTipsContent("All_Comma");
                    string unitStr = Data.Tips.SystemTips.GetTipsContent("ItemBag_Unit");
                    for (int i = 0; i < m_UseItemList.Count; i++)
                    {
                        info = m_UseItemList[i];
                        if (info != null)
                        {
                            if (i != 0)
                            {
                                sb.Append(separator);
                            }
                            sb.Append(StaticData.ItemDataMgr.GetItemName(info.ItemId));
                            sb.Append(info.Count);
                            sb.Append(unitStr);
                        }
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
                // A count of 0 leaves the list null, so Tips returns null.
                if (count > 0)
                {
                    m_UseItemList = new List<CChatUseItem>();
                    CChatUseItem info = null;
                    for (int i = 0; i < count; i++)
                    {
                        info = new CChatUseItem();
                        // Each record reads its own fields, so the records must follow the count
                        // back to back in the stream.
                        info.Load(file);
                        m_UseItemList.Add(info);
                    }
                }
                return true;
            }
            return false;
        }

    }

}
