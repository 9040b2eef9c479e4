/*
 * Stateless helpers for building dictionaries and lists, turning server seconds into local time,
 * moving objects between layers, measuring text, mapping currency and song-mode enums, and
 * transform maths. The methods do not call one another, except the time and layer overloads, which
 * each funnel into one worker. The only shared value is the read-only epoch. Most methods that
 * take a reference return a neutral value on null instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// 常用的工具函数
    /// </summary>
    public static partial class CommonFunc
    {
        /// <summary>
        /// A dictionary of the array's elements under the keys getKey gives them, each holding what
        /// getValue gives; a key met twice holds the later element's value.
        /// </summary>
        public static Dictionary<K, V> BuildDictory<K, V, T>(T[] array, System.Func<T, K> getKey, System.Func<T, V> getValue)
        {
            Dictionary<K, V> dic = new Dictionary<K, V>();
            // A null array is handled by the loop condition itself, so the result is an empty
            // dictionary rather than null.
            for (int i = 0; array != null && i < array.Length; i++)
            {
                // The indexer is used instead of Add, so a repeated key overwrites the earlier
                // value instead of throwing.
                dic[getKey(array[i])] = getValue(array[i]);
            }
            return dic;
        }

        /// <summary>
        /// The epoch is kept in UTC so that ToLocalTime in the converters shifts by the device's
        /// offset; 3600 seconds becomes one hour past the epoch, then local time.
        /// </summary>
        private static readonly DateTime s_UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        #region 时间
        /// <summary>
        /// 服务器时间（1970年1月1日0点UTC起的秒数）换算成本地时间
        /// </summary>
        public static DateTime GetDateTimeByUnsignedInt32From1970(uint seconds)
        {
            // AddSeconds takes a double, so the full uint range fits; 86400 lands one day after
            // the epoch before the shift to local time.
            return s_UnixEpoch.AddSeconds(seconds).ToLocalTime();
        }

        /// <summary>
        /// 有符号的服务器时间换算成本地时间，负数为1970年以前
        /// </summary>
        public static DateTime GetDateTimeByInt32From1970(int seconds)
        {
            // This takes the same path as the unsigned version; -3600 lands one hour before the
            // epoch.
            return s_UnixEpoch.AddSeconds(seconds).ToLocalTime();
        }

        /// <summary>
        /// This gives the same result as GetDateTimeByUnsignedInt32From1970.
        /// </summary>
        public static DateTime ConvertSecondToDateTime(uint seconds)
        {
            return GetDateTimeByUnsignedInt32From1970(seconds);
        }

        /// <summary>
        /// 活动时间的显示形式
        /// </summary>
        public static string GetActivityDateTime(DateTime time)
        {
            // The format uses a 24-hour clock and shows minutes but no seconds. The value is
            // formatted as given, with no conversion to local time.
            return time.ToString("yyyy-MM-dd HH:mm");
        }
        #endregion

        #region 层
        /// <summary>
        /// 物体及其所有子物体移到layer
        /// </summary>
        public static void SetLayer(this GameObject go, GameLayer layer)
        {
            // In extension form this is recursive with no source-layer filter, so every object in
            // the hierarchy is moved.
            SetLayer(go, layer, true, GameLayer.NONE);
        }

        public static void SetLayer(GameObject go, GameLayer layer, bool bRecursive)
        {
            SetLayer(go, layer, bRecursive, GameLayer.NONE);
        }

        /// <summary>
        /// 物体（bRecursive时连同子物体）移到layer；srcLayer不是NONE时只移动原来在srcLayer上的物体
        /// </summary>
        public static void SetLayer(GameObject go, GameLayer layer, bool bRecursive, GameLayer srcLayer)
        {
            if (go == null)
            {
                return;
            }
            // The filter is tested per object. With srcLayer Player, a Scene-layer parent keeps
            // its layer while its Player-layer children are still moved, because the recursion
            // below runs regardless.
            if (srcLayer == GameLayer.NONE || go.layer == (int)srcLayer)
            {
                go.layer = (int)layer;
            }
            if (bRecursive)
            {
                // Enumerating a Transform yields its direct children, and each recursive call
                // handles one more level.
                foreach (Transform child in go.transform)
                {
                    SetLayer(child.gameObject, layer, true, srcLayer);
                }
            }
        }
        #endregion

        #region 集合
        public static void ForEach<T>(IList<T> list, Callback<T> action)
        {
            if (list == null || action == null)
            {
                return;
            }
            // Count is read on every pass, so items the action appends are visited too.
            for (int i = 0; i < list.Count; i++)
            {
                action(list[i]);
            }
        }

        /// <summary>
        /// 每个元素换算成一个结果
        /// </summary>
        public static List<U> Map<T, U>(IList<T> list, CallbackReturn<U, T> func)
        {
            // The result is never null; a null list gives an empty list.
            List<U> result = new List<U>();
            if (list != null)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    result.Add(func(list[i]));
                }
            }
            return result;
        }
        #endregion

        #region 文字
        /// <summary>
        /// 给WWW用的地址：本地文件加上file://，已有协议的不变
        /// </summary>
        public static string GetCorrectWWWDir(string dir, string fileName)
        {
            string path = string.IsNullOrEmpty(dir) ? fileName : System.IO.Path.Combine(dir, fileName);
            return path.Contains("://") ? path : "file://" + path;
        }

        public static Encoding GetCharsetEncoding()
        {
            return Encoding.UTF8;
        }

        /// <summary>
        /// 是否含有汉字
        /// </summary>
        public static bool HasChinese(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            for (int i = 0; i < text.Length; i++)
            {
                // 0x4E00 to 0x9FA5 covers the common CJK ideographs; Chinese punctuation and
                // full-width symbols fall outside and do not count.
                if (text[i] >= 0x4e00 && text[i] <= 0x9fa5)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 文字的长度，汉字等非ASCII字符算两个
        /// </summary>
        public static int GetTextCharCount(string text)
        {
            int count = 0;
            if (text != null)
            {
                for (int i = 0; i < text.Length; i++)
                {
                    // Each UTF-16 unit is weighed, so ab中 counts 4, and a character stored as a
                    // surrogate pair counts 4.
                    count += text[i] < 0x80 ? 1 : 2;
                }
            }
            return count;
        }

        /// <summary>
        /// 歌曲模式说明的提示键
        /// </summary>
        public static string GetModeTips(SongMode mode)
        {
            // The key is built from the enum member's name, so renaming a SongMode member changes
            // the key.
            return "SongMode_" + mode.ToString();
        }

        /// <summary>
        /// 商城货币的图标
        /// </summary>
        public static string GetMallCoinSpriteName(Money_Type moneyType)
        {
            switch (moneyType)
            {
                case Money_Type.MB:
                    return "Mb";
                case Money_Type.MBbind:
                    return "Mbpink";
                case Money_Type.GoldCoin:
                    return "jinquan";
            }
            // Any other currency has no icon and yields an empty string.
            return string.Empty;
        }
        #endregion

        #region 数值
        /// <summary>
        /// 服务器按int发送的无符号数
        /// </summary>
        public static uint Int2UInt(int value)
        {
            // The bits are reinterpreted, so -1 becomes 4294967295 and int.MinValue becomes
            // 2147483648. unchecked keeps this from throwing in a checked build.
            return unchecked((uint)value);
        }

        /// <summary>
        /// 货币对应的数值奖励种类
        /// </summary>
        public static ItemNumerical_Type GetNumericaltype(Money_Type moneyType)
        {
            switch (moneyType)
            {
                case Money_Type.MB:
                    return ItemNumerical_Type.MCoin;
                case Money_Type.MBbind:
                    return ItemNumerical_Type.MBCoin;
            }
            // GoldCoin and every other type fall through to Money.
            return ItemNumerical_Type.Money;
        }

        /// <summary>
        /// 普通模式和对应的超级模式互相换算，没有对应模式的不变
        /// </summary>
        public static SongMode GetSongMode(SongMode mode)
        {
            // The mapping is its own inverse: applying it twice returns the starting mode.
            switch (mode)
            {
                case SongMode.Taiko: return SongMode.SuperTaiko;
                case SongMode.Tradition: return SongMode.SuperTradition;
                case SongMode.Osu: return SongMode.SuperOsu;
                case SongMode.Audition: return SongMode.SuperAudition;
                case SongMode.SuperTaiko: return SongMode.Taiko;
                case SongMode.SuperTradition: return SongMode.Tradition;
                case SongMode.SuperOsu: return SongMode.Osu;
                case SongMode.SuperAudition: return SongMode.Audition;
            }
            return mode;
        }
        #endregion

        #region 物体
        /// <summary>
        /// 贴图按原始像素大小显示时的缩放
        /// </summary>
        public static Vector3 GetTextureScale(Texture texture)
        {
            if (texture == null)
            {
                return Vector3.one;
            }
            // A 256x128 texture yields (256, 128, 1), while a null texture yields a scale of one.
            return new Vector3(texture.width, texture.height, 1f);
        }

        /// <summary>
        /// 物体在世界中的缩放（连同所有父物体）
        /// </summary>
        public static Vector3 GetRootScale(GameObject go)
        {
            // lossyScale multiplies the scales of the object and all its parents, and it is only
            // approximate under rotated, non-uniformly scaled parents.
            return go != null ? go.transform.lossyScale : Vector3.one;
        }

        public static Transform GetRootGameObject(Transform trans)
        {
            // root is the topmost ancestor, or trans itself when it has no parent.
            return trans != null ? trans.root : null;
        }

        /// <summary>
        /// 把trans放到parent下的pos处
        /// </summary>
        public static void SetTransOffset(Transform trans, Transform parent, Vector3 pos)
        {
            if (trans == null || parent == null)
            {
                return;
            }
            // pos is read in the parent's local space, so the parent's position, rotation and
            // scale all apply. With the parent at (10,0,0) scaled by 2, pos (1,0,0) puts trans at
            // (12,0,0). trans is not reparented.
            trans.position = parent.TransformPoint(pos);
        }
        #endregion
    }
}
