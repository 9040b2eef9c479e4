/*
 * Chains CompareFunc delegates that take both items by ref and tries each in turn until one
 * returns non-zero. Compare's signature matches Comparison<T>, so it can be passed to List<T>.Sort
 * as a method group.
 */
using UnityEngine;


namespace LoveDance.Client.Common
{
    /// <summary>
    /// 提供sortlist专用的item比较方法
    /// </summary>
    public class SortComparison<T>
        where T : class
    {
        /// <summary>
        /// 比较回调函数
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public delegate int CompareFunc(ref T a, ref T b);
        private CompareFunc[] m_compares;

        public SortComparison(params CompareFunc[] compares)
        {
            m_compares = compares;
        }

        /// <summary>
        /// 对列表中的目标进行比较
        /// 用为sortlist提供的sort方法，因此出现了ref
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public int Compare(T a, T b)
        {
            // Null items go after non-null ones: a null a returns 1 and a null b returns -1,
            // before any CompareFunc runs.
            if (a == null)
            {
                return 1;
            }
            else if (b == null)
            {
                return -1;
            }

            int result = 0;
            if (m_compares != null)
            {
                for (int i = 0; i < m_compares.Length; i++)
                {
                    // The refs point at Compare's own parameters, so a CompareFunc that reassigns
                    // a or b changes what later functions in the chain see, not the caller's list.
                    result = m_compares[i].Invoke(ref a, ref b);
                    if (result != 0)
                    {
                        break;
                    }
                }
            }
            return result;
        }
    }
}
