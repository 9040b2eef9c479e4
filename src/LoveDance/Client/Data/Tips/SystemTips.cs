using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace LoveDance.Client.Data.Tips
{
    /// <summary>
    /// The game's tip texts by key, from the table Data/SystemTips.txt under the asset folder: one
    /// tip a line, the key and the text split by a tab, "\n" in a text standing for a line break.
    /// The table is read on the first request.
    /// </summary>
    public static class SystemTips
    {
        private const string TIPS_FILE = "Data/SystemTips.txt";

        private static Dictionary<string, string> s_Tips = null;

        /// <summary>
        /// The text of the key with args put into its {0}, {1}...; a key the table lacks gives the
        /// key itself.
        /// </summary>
        public static string GetTipsContent(string key, params object[] args)
        {
            if (s_Tips == null)
            {
                LoadTips();
            }

            string content = null;
            if (key == null || !s_Tips.TryGetValue(key, out content))
            {
                return key;
            }

            if (args != null && args.Length > 0)
            {
                content = string.Format(content, args);
            }
            return content;
        }

        private static void LoadTips()
        {
            s_Tips = new Dictionary<string, string>();

            string path = Path.Combine(Application.dataPath, TIPS_FILE);
            if (!File.Exists(path))
            {
                Debug.LogError("SystemTips: no tips table at " + path);
                return;
            }

            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0)
                {
                    s_Tips[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
                }
            }
        }
    }
}
