using System;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// 取出对象用于排序比较的值
    /// </summary>
    public delegate IComparable GetComparable<T>(T obj);
}
