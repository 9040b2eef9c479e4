using System;

namespace LoveDance.Client.Common
{
    public class StringHelp
    {//用于解析key valuepair,返回拆分后的key和value的引用

        public StringHelp()
        { 
        }

        /// <summary>
        /// 返回拆分后的key和value的引用
        /// </summary>
        /// <param name="curline"></param>, value line
        /// <param name="key"></param>, match string
        /// <param name="value"></param>, language string
        /// <param name="split"></param>, =
        /// <returns></returns>
        public static bool DepartString(string curline, ref string key, ref string value, string split)
        {
            // An empty line returns false and leaves key and value unchanged.
            if (curline.Length > 0)
            {
                // Every character of split is a separator, and the line must give exactly two
                // parts. "name=Tom" gives key "name" and value "Tom". "a=b=c" or a line without a
                // separator fails. Parts are not trimmed.
                string[] strlist = curline.Split(split.ToCharArray());
                if (strlist.Length == 2)
                {
                    key = strlist[0];
                    value = strlist[1];
                    return true;
                }
            }
            return false;
        }

    }
}
