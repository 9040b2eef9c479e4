using System;
using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data
{
    /// <summary>
    /// Base of the static data managers: reads the tables of a stream. Each table is a ushort row
    /// count followed by the rows, each row reading itself. Rows go into the container in file
    /// order; a callback, where given, sees each row kept with its index in the table.
    /// A table cut short (the stream closed by a read past its end) stops at the last whole row.
    /// </summary>
    public class StaticDataMgrBase
    {
        /// <summary>
        /// Rows kept by ID; a repeated ID throws, as Dictionary.Add does.
        /// </summary>
        protected void _Load<T>(XQFileStream file, Dictionary<uint, T> dic) where T : IStaticDataBase, new()
        {
            _Load<T>(file, dic, null);
        }

        protected void _Load<T>(XQFileStream file, Dictionary<uint, T> dic, Action<T, ushort> onLoad) where T : IStaticDataBase, new()
        {
            ReadRows<T>(file, delegate(T info, ushort i)
            {
                dic.Add(info.ID, info);
                if (onLoad != null)
                {
                    onLoad(info, i);
                }
            });
        }

        /// <summary>
        /// Rows kept by Key; rows that are not valid are skipped.
        /// </summary>
        protected void _Load<K, T>(XQFileStream file, Dictionary<K, T> dic) where T : IStaticDataBase<K>, new()
        {
            _Load<K, T>(file, dic, null);
        }

        protected void _Load<K, T>(XQFileStream file, Dictionary<K, T> dic, Action<T, ushort> onLoad) where T : IStaticDataBase<K>, new()
        {
            ReadRows<T>(file, delegate(T info, ushort i)
            {
                if (info.IsDataValid)
                {
                    dic.Add(info.Key, info);
                    if (onLoad != null)
                    {
                        onLoad(info, i);
                    }
                }
            });
        }

        /// <summary>
        /// Rows grouped by Type, then kept by Key within the group; rows that are not valid are
        /// skipped.
        /// </summary>
        protected void _Load<K1, K2, T>(XQFileStream file, Dictionary<K1, Dictionary<K2, T>> dic) where T : IStaticDataBase<K1, K2>, new()
        {
            ReadRows<T>(file, delegate(T info, ushort i)
            {
                if (info.IsDataValid)
                {
                    Dictionary<K2, T> group = null;
                    if (!dic.TryGetValue(info.Type, out group))
                    {
                        group = new Dictionary<K2, T>();
                        dic.Add(info.Type, group);
                    }
                    group.Add(info.Key, info);
                }
            });
        }

        /// <summary>
        /// Rows kept in file order.
        /// </summary>
        protected void _Load<T>(XQFileStream file, List<T> list) where T : IXQFileLoadable, new()
        {
            _Load<T>(file, list, null);
        }

        protected void _Load<T>(XQFileStream file, List<T> list, Action<T, ushort> onLoad) where T : IXQFileLoadable, new()
        {
            ReadRows<T>(file, delegate(T info, ushort i)
            {
                list.Add(info);
                if (onLoad != null)
                {
                    onLoad(info, i);
                }
            });
        }

        /// <summary>
        /// Reads the row count, then hands each whole row with its index to keep.
        /// </summary>
        private static void ReadRows<T>(XQFileStream file, Action<T, ushort> keep) where T : IXQFileLoadable, new()
        {
            ushort count = file.ReadUShort();
            for (ushort i = 0; i < count; i++)
            {
                T info = new T();
                if (!info.Load(file) || !file.IsOpen())
                {
                    return;
                }
                keep(info, i);
            }
        }
    }
}
