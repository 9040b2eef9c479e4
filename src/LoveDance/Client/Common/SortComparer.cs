/*
 * Orders two items by a chain of key-extracting functions, for use as an IComparer when sorting.
 * Each function turns an item into an IComparable; the first key that differs decides the order,
 * and a matching flag in reverseArr flips that key to descending. Keys that tie pass the decision
 * on to the next function.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;


namespace LoveDance.Client.Common
{
    public class SortComparer<T> : IComparer<T>
    {
        //对应方法的变址数组，用于sort应用时依次取用
        private GetComparable<T>[] getIComparableArr;
        /// <summary>
        /// Indexed in step with getIComparableArr; it may be null or shorter, and keys without a
        /// flag sort ascending.
        /// </summary>
        private bool[] reverseArr;

        public SortComparer(params GetComparable<T>[] getIComparableArr)
            : this(getIComparableArr, null)
        {
        }

        public SortComparer(GetComparable<T>[] getIComparableArr, params bool[] reverseArr)
        {
            this.getIComparableArr = getIComparableArr;
            this.reverseArr = reverseArr;
        }

        /// <summary>
        /// 比较函数
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(T x, T y)
        {
            int com = 0;
            if (getIComparableArr != null)
            {
                GetComparable<T> func = null;
                IComparable xField = null;
                IComparable yField = null;
                for (int i = 0; i < getIComparableArr.Length; i++)
                {
                    func = getIComparableArr[i];
                    if (func == null)
                    {
                        // A null function stops the chain with the result so far, which is 0
                        // because any earlier difference would already have broken out.
                        Debug.LogError("SortUtility.SortByComparableArr getIComparable can not be null.");
                        break;
                    }
                    xField = func(x);
                    yField = func(y);
                    if (xField != null && yField != null)
                    {
                        com = xField.CompareTo(yField);
                        if (com != 0)
                        {
                            if (reverseArr != null && i < reverseArr.Length)
                            {
                                // Example with keys (level, name) and reverseArr {true}: levels 5
                                // and 3 give CompareTo 1, flipped to -1, so the level-5 item comes
                                // first.
                                com = reverseArr[i] ? -com : com;
                            }
                            break;
                        }
                    }
                    else
                    {
                        // A null key on either side is logged and counted as a tie, and the next
                        // key is tried.
                        if (xField == null)
                        {
                            Debug.LogWarning("SortUtility.SortByComparableArr t1Comparable should not be null.");
                        }
                        if (yField == null)
                        {
                            Debug.LogWarning("SortUtility.SortByComparableArr t2Comparable should not be null.");
                        }
                    }
                }
            }
            return com;
        }
    }
}
