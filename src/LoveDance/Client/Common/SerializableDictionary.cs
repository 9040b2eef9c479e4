/*
 * Lets Unity serialize a key/value map as a list of pair objects and reads it back through a
 * Dictionary built lazily on first access. Both classes are abstract, so subclasses close the
 * generics with a concrete pair type.
 */
namespace LoveDance.Client.Common
{
using System.Collections.Generic;
using UnityEngine;

    /// <summary>
    /// 自定义序列化字典
    /// </summary>
    public abstract class SerializableDictionary<TKey, TValue, TKVP>
        where TKVP : SerializableKVP<TKey, TValue>
    {
        [SerializeField]
        private List<TKVP> m_KVList;
        /// <summary>
        /// Cache built from m_KVList on the first KVDic read and never rebuilt, so list changes
        /// after that point are not seen.
        /// </summary>
        private Dictionary<TKey, TValue> m_KVDic;
		
        protected SerializableDictionary()
        {
        }

        public Dictionary<TKey, TValue> KVDic
        {
            get
            {
                // Stays null while the list is null, so KVDic then returns null.
                if (m_KVDic == null && m_KVList != null)
                {
                    m_KVDic = new Dictionary<TKey, TValue>();
                    SerializableKVP<TKey, TValue> kvp = null;
                    TKey key = default(TKey);
                    for (int i = 0; i < m_KVList.Count; i++)
                    {
                        kvp = m_KVList[i];
                        if (kvp != null)
                        {
                            key = kvp.Key;
                            // Duplicate keys keep the first pair: the list [(a,1),(a,2)] gives
                            // a→1; null pairs are skipped.
                            if (!m_KVDic.ContainsKey(key))
                            {
                                m_KVDic.Add(key, kvp.Value);
                            }
                        }
                    }
                }

                return m_KVDic;
            }
        }

        public TValue this[TKey key] 
        { 
            get
            {
                TValue v = default(TValue);
                Dictionary<TKey, TValue> itemDic = KVDic;
                // A missing key or absent list yields default(TValue), such as 0 for int or null
                // for a reference type, instead of throwing.
                if (itemDic != null && itemDic.ContainsKey(key))
                {
                    v = itemDic[key];
                }
                return v;
            }
        }
    }

    public abstract class SerializableKVP<TKey, TValue>
    {
        [SerializeField]
        private TKey m_Key = default(TKey);
        [SerializeField]
        private TValue m_Value = default(TValue);

        protected SerializableKVP()
        {
        }

        public TKey Key
        {
            get { return m_Key; }
        }

        public TValue Value
        {
            get { return m_Value; }
        }
    }
}
