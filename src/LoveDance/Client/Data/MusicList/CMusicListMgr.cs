/*
 * Parses a text table of name=value entries into one static dictionary and serves lookups from it,
 * optionally formatting the text it finds with arguments. ParseStream must run before GetContent
 * can find anything, and entries stay in the shared dictionary across calls.
 */
using System.Collections.Generic;
using System.Text;
using LoveDance.Client.Common;
using System.IO;
using System.Text.RegularExpressions;

namespace LoveDance.Client.Data.MusicList
{
 public   class CMusicListMgr
    {


        static Dictionary<string, string> s_HelpRulesDict = new Dictionary<string, string>();
   


        public static void ParseStream(byte[] bytes)
        {
            if (bytes==null||bytes.Length<=0)
            {
                return;
            }

            using (MemoryStream stream = new MemoryStream(bytes))
            {
                string str = CommonFunc.GetCharsetEncoding().GetString(bytes);
                // Each match is a name made of word characters, then '=', then the shortest text
                // up to the next <end>, newlines included: "tip=Hi {0}<end>" gives the name tip
                // and the value "Hi {0}".
                MatchCollection collection = Regex.Matches(str, @"(\w+)=([\w\W]*?)<end>");
                string name = null;
                string value = null;
                for (int i = 0; i < collection.Count && collection[i].Groups.Count > 2; i++)
                {
                    name = collection[i].Groups[1].Value;
                    value = collection[i].Groups[2].Value;
                    // The indexer lets a later entry with the same name replace an earlier one
                    // instead of throwing.
                    s_HelpRulesDict[name] = value;
                }
                stream.Close();
            }
       }

        public static string GetContent(string label, params object[] argus)
        {
            string result = GetContent(label);
            if (!string.IsNullOrEmpty(result))
            {
                // A missing or empty entry is returned without formatting; a placeholder that has
                // no matching argument makes string.Format throw FormatException.
                result = string.Format(result, argus);
            }
            return result;
        }

        public static string GetContent(string label)
        {
            string result = null;
            if (!string.IsNullOrEmpty(label))
            {
                s_HelpRulesDict.TryGetValue(label, out result);
            }
            return result;
        }
 
 
 
 }
}
