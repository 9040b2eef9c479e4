/*
 * Builds random role names from loaded parts. LoadInfo fills four dictionaries from one stream in
 * a fixed order and then closes the stream. GetRandomName joins an optional symbol, a random
 * family name, another optional symbol, a random given name for the sex, and a last optional
 * symbol. Each optional symbol is decided by its own roll, and an empty table yields an empty part
 * rather than an error.
 */
using System;
using System.Collections.Generic;
using LoveDance.Client.Common;
using UnityEngine;

namespace LoveDance.Client.Data.RoleName
{
    public class CRoleNameMgr : StaticDataMgrBase
    {
        /// <summary>
        /// Set only after a successful LoadInfo, so HasData tells callers whether names can be
        /// drawn.
        /// </summary>
        private bool m_hasData = false;

        Dictionary<uint, CRoleFamilyName> s_FamilyNameInfo = new Dictionary<uint, CRoleFamilyName>();
        Dictionary<uint, CRoleMaleName> s_BoyNameInfo = new Dictionary<uint, CRoleMaleName>();
        Dictionary<uint, CRoleFemaleName> s_GirlNameInfo = new Dictionary<uint, CRoleFemaleName>();
        Dictionary<uint, CRoleNameSymbol> s_SymbolInfo = new Dictionary<uint, CRoleNameSymbol>();

        public CRoleNameMgr()
        {
        }

        public bool HasData
        {
            get
            {
                return m_hasData;
            }
        }

        public bool LoadInfo(XQFileStream file)
        {
            if (null != file && file.IsOpen())
            {
                // The four tables are read back to back, so this order must match the stream
                // layout.
                this._Load<CRoleFamilyName>(file, s_FamilyNameInfo);
                this._Load<CRoleMaleName>(file, s_BoyNameInfo);
                this._Load<CRoleFemaleName>(file, s_GirlNameInfo);
                this._Load<CRoleNameSymbol>(file, s_SymbolInfo);
                file.Close();
                m_hasData = true;
                return true;
            }
            return false;
        }

        private string GetName(Sex_Type sexType)
        {
            // Keys are copied into a list so a random index can pick one. Integer Random.Range
            // excludes its upper bound, so with 5 names the index is 0 to 4.
            List<uint> names = new List<uint>();
            int randValue = 0;

            if (Sex_Type.Male == sexType)
            {
                if (s_BoyNameInfo.Count == 0) return string.Empty;

                foreach (KeyValuePair<uint, CRoleMaleName> item in s_BoyNameInfo)
                {
                    names.Add(item.Key);
                }

                randValue = UnityEngine.Random.Range(0, names.Count);
                // Any value other than Male takes the female branch.
                return s_BoyNameInfo[names[randValue]].m_StrName;
            }
            else
            {
                if (s_GirlNameInfo.Count == 0) return string.Empty;

                foreach (KeyValuePair<uint, CRoleFemaleName> item in s_GirlNameInfo)
                {
                    names.Add(item.Key);
                }

                randValue = UnityEngine.Random.Range(0, names.Count);
                return s_GirlNameInfo[names[randValue]].m_StrName;
            }
        }

        private string GetFamilyName()
        {
            if (s_FamilyNameInfo.Count == 0) return string.Empty;

            List<uint> names = new List<uint>();
            int randValue = 0;

            foreach (KeyValuePair<uint, CRoleFamilyName> item in s_FamilyNameInfo)
            {
                names.Add(item.Key);
            }

            randValue = UnityEngine.Random.Range(0, names.Count);
            return s_FamilyNameInfo[names[randValue]].m_StrFamilyName;
        }

        private string GetSymbol()
        {
            if (s_SymbolInfo.Count == 0) return string.Empty;

            List<uint> names = new List<uint>();

            int randValue = 0;

            foreach (KeyValuePair<uint, CRoleNameSymbol> item in s_SymbolInfo)
            {
                names.Add(item.Key);
            }

            randValue = UnityEngine.Random.Range(0, names.Count);

            return s_SymbolInfo[names[randValue]].m_StrSymbol;
        }

        private bool NeedShowSymbol(float percentage)
        {
            int randValue = 0;

            // Integer Range(1, 100) returns 1 to 99. A roll passes when it is below the percentage
            // scaled to an int, so 0.7 shows a symbol on roughly 70 percent of rolls.
            randValue = UnityEngine.Random.Range(1,100);

            if (randValue < (int)(percentage*100))
            {
                return true;
            }

            return false;
        }

        private string GetShowSymbol(float percentage)
        {
            bool showSymbol = NeedShowSymbol(percentage);

            if (showSymbol)
            {
                return GetSymbol();
            }

            return string.Empty;
        }

        /// <summary>
        /// Redraws the whole name when the result equals originalName, or when its character count
        /// from CommonFunc.GetTextCharCount exceeds maxLength.
        /// </summary>
        public string GetRandomName(Sex_Type sexType , string originalName,int maxLength)
        {
            string roleName = string.Empty;

            roleName = string.Format("{0}{1}{2}{3}{4}", GetShowSymbol(0.7f), GetFamilyName()
                                                      , GetShowSymbol(0.7f), GetName(sexType)
                                                      , GetShowSymbol(0.7f));

            // An empty result, which happens only when every drawn part is empty, is returned
            // without retrying.
            if (roleName != string.Empty && (originalName == roleName || CommonFunc.GetTextCharCount(roleName) > maxLength))
            {
                roleName = GetRandomName(sexType, originalName, maxLength);
            }

            return roleName;
        }

    }
}
