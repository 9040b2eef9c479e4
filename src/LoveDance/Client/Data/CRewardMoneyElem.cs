using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data
{
    /// <summary>
    /// An amount of one currency, as tables write it: "type,amount".
    /// </summary>
    public class CRewardMoneyElem
    {
        public Money_Type m_nCurrencyType;
        public uint m_nAmount;

        /// <summary>
        /// Parses "type,amount" entries joined by the separator, e.g. "1,100|3,20"; entries that
        /// do not parse are skipped, and null or empty text gives an empty list.
        /// </summary>
        public static List<CRewardMoneyElem> CreateRewardList(string str, char separator)
        {
            List<CRewardMoneyElem> list = new List<CRewardMoneyElem>();
            if (string.IsNullOrEmpty(str))
            {
                return list;
            }

            string[] entries = str.Split(separator);
            for (int i = 0; i < entries.Length; i++)
            {
                string[] fields = entries[i].Split(',');
                int type = 0;
                uint amount = 0;
                if (fields.Length >= 2 && int.TryParse(fields[0], out type) && uint.TryParse(fields[1], out amount))
                {
                    CRewardMoneyElem elem = new CRewardMoneyElem();
                    elem.m_nCurrencyType = (Money_Type)type;
                    elem.m_nAmount = amount;
                    list.Add(elem);
                }
            }
            return list;
        }
    }
}
