/*
 * Only logs the class, method and current platform name; no Java method is invoked on any
 * platform.
 */
using UnityEngine;

/// <summary>
/// 调用安卓平台的Java方法。只有在安卓上才有Java层，其它平台上调用只记日志。
/// </summary>
public static class PAndroidInterface
{
    public static void CallMethod(string className, string methodName, object[] args)
    {
        Debug.Log("PAndroidInterface.CallMethod " + className + "." + methodName + " on " + Application.platform + ": no Java layer");
    }
}
