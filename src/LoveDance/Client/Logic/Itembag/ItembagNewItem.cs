using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.Itembag
{
    /// <summary>
    /// 背包中标为新得到的物品（按栏和格子），保存在本地，下次登录仍标为新
    /// </summary>
    public class ItembagNewItem
    {
        private const string SAVE_KEY = "ItembagNewItem";

        private List<string> m_NewItems = null;

        private List<string> NewItems
        {
            get
            {
                if (m_NewItems == null)
                {
                    m_NewItems = new List<string>();
                    string saved = PlayerPrefs.GetString(SAVE_KEY, string.Empty);
                    if (!string.IsNullOrEmpty(saved))
                    {
                        m_NewItems.AddRange(saved.Split(';'));
                    }
                }
                return m_NewItems;
            }
        }

        private static string Key(Item_Column column, ushort index)
        {
            return (int)column + "_" + index;
        }

        public void AddItem(Item_Column column, ushort index)
        {
            string key = Key(column, index);
            if (!NewItems.Contains(key))
            {
                NewItems.Add(key);
            }
        }

        public void Save()
        {
            PlayerPrefs.SetString(SAVE_KEY, string.Join(";", NewItems.ToArray()));
            PlayerPrefs.Save();
        }
    }
}
