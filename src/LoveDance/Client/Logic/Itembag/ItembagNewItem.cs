using System.Collections.Generic;
using System.IO;
using UnityEngine;
using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.Itembag
{
    /// <summary>
    /// 背包中标为新得到的物品（按栏和格子），保存在运行目录的ItembagNewItem.txt里，下次登录仍标为新
    /// </summary>
    public class ItembagNewItem
    {
        private static string SaveFile
        {
            get { return Path.Combine(Application.persistentDataPath, "ItembagNewItem.txt"); }
        }

        private List<string> m_NewItems = null;

        private List<string> NewItems
        {
            get
            {
                if (m_NewItems == null)
                {
                    m_NewItems = new List<string>();
                    if (File.Exists(SaveFile))
                    {
                        m_NewItems.AddRange(File.ReadAllLines(SaveFile));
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
            File.WriteAllLines(SaveFile, NewItems.ToArray());
        }
    }
}
