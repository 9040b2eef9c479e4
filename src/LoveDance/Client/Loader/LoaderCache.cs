/*
 * Holds one entry per asset name with its reference count. Load creates the entry through
 * Resources.Load on first use, and every later Load only raises the count; Release lowers it and
 * drops the entry at zero. LoadAsync loads at once and queues the name and callback. A coroutine
 * started when the queue goes from empty to one item waits a frame, then calls the queued
 * callbacks in order. Release with the same callback first removes that callback's queued notice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;

namespace LoveDance.Client.Loader
{
    /// <summary>
    /// 加载器共用的资源缓存：资源按名字从Resources下的目录加载，按加载次数计数，
    /// 计数归零时释放。异步加载的回调在下一帧送出，送出前释放的回调不再送出。
    /// </summary>
    internal class LoaderCache<T> where T : Object
    {
        private class Entry
        {
            public T Asset;
            public int RefCount;
        }

        private string m_Folder;
        private Dictionary<string, Entry> m_Entries = new Dictionary<string, Entry>();
        private List<KeyValuePair<string, Callback<string>>> m_Pending = new List<KeyValuePair<string, Callback<string>>>();

        public LoaderCache(string folder)
        {
            m_Folder = folder;
        }

        public T Get(string name)
        {
            Entry entry = null;
            if (!string.IsNullOrEmpty(name) && m_Entries.TryGetValue(name, out entry))
            {
                return entry.Asset;
            }
            return null;
        }

        /// <summary>
        /// 加载并计数一次
        /// </summary>
        public T Load(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            Entry entry = null;
            if (!m_Entries.TryGetValue(name, out entry))
            {
                entry = new Entry();
                // A failed load still makes an entry with a null Asset, so later loads of the name
                // do not retry until every count is released.
                entry.Asset = Resources.Load(m_Folder + "/" + name, typeof(T)) as T;
                m_Entries.Add(name, entry);
            }
            entry.RefCount++;
            return entry.Asset;
        }

        /// <summary>
        /// 加载并计数一次，回调在下一帧送出
        /// </summary>
        public void LoadAsync(string name, Callback<string> callback)
        {
            Load(name);
            if (callback != null && !string.IsNullOrEmpty(name))
            {
                m_Pending.Add(new KeyValuePair<string, Callback<string>>(name, callback));
                // Only the first queued item starts the coroutine; later ones join the same queue
                // before it runs.
                if (m_Pending.Count == 1)
                {
                    MainCoroutine.mainCoroutine.StartCoroutine(DeliverCallbacks());
                }
            }
        }

        /// <summary>
        /// 计数减一，归零时释放；同时取消这个回调尚未送出的通知
        /// </summary>
        public void Release(string name, Callback<string> callback)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            if (callback != null)
            {
                // Only the first matching notice is removed, so a name loaded twice with the same
                // callback still gets one notice.
                int index = m_Pending.FindIndex(delegate(KeyValuePair<string, Callback<string>> p) { return p.Key == name && p.Value == callback; });
                if (index >= 0)
                {
                    m_Pending.RemoveAt(index);
                }
            }
            Entry entry = null;
            if (m_Entries.TryGetValue(name, out entry))
            {
                entry.RefCount--;
                // Example: two loads and two releases remove the entry; a third release finds
                // nothing and does nothing.
                if (entry.RefCount <= 0)
                {
                    m_Entries.Remove(name);
                }
            }
        }

        private IEnumerator DeliverCallbacks()
        {
            yield return null;
            while (m_Pending.Count > 0)
            {
                KeyValuePair<string, Callback<string>> p = m_Pending[0];
                m_Pending.RemoveAt(0);
                p.Value(p.Key);
            }
        }
    }
}
