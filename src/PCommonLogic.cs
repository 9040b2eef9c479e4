/*
 * Non-pay methods are only logged. Pay methods go to the billing service with the comma-joined
 * arguments, and only a Paid answer notifies each registered callback with the method name. Stored
 * values load lazily from the file on first access, and each SetValue rewrites the whole file from
 * the cached map.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using LoveDance.Client.Common;
using Billing;

/// <summary>
/// 与运行平台（手机SDK）的接口：平台方法调用、平台消息回调、平台保存的键值。
/// 支付类的方法交给商店的计费服务，付款成功后平台消息回调收到方法名。
/// 平台保存的键值放在运行目录的PlatformValues.txt里，每行“键=值”。
/// </summary>
public static class PCommonLogic
{
    /// <summary>
    /// 需要付款的平台方法
    /// </summary>
    private static readonly string[] PAY_METHODS = new string[] { "Recharge", "BuyGrowMonthCardOrderId", "BuyDiscountGiftOrderId" };

    private static List<Callback<string>> s_MessageCallbacks = new List<Callback<string>>();

    public static void RegisterMessageCallback(Callback<string> callback)
    {
        // Duplicates are ignored, so a callback registered twice is still called once per payment.
        if (callback != null && !s_MessageCallbacks.Contains(callback))
        {
            s_MessageCallbacks.Add(callback);
        }
    }

    public static void CallPlatformMethod(string methodName, string[] args)
    {
        // Arguments are joined with commas, e.g. {"42", "7"} becomes "42,7"; null arguments give
        // an empty string.
        string param = args != null ? string.Join(",", args) : string.Empty;
        if (System.Array.IndexOf(PAY_METHODS, methodName) < 0)
        {
            Debug.Log("PCommonLogic.CallPlatformMethod " + methodName + "(" + param + ")");
            return;
        }
        if (BillingService.RequestPayment(methodName, param) == PaymentAnswer.Paid)
        {
            // Walks a copy, so a callback that registers another during the loop does not change
            // the list being iterated; the new one is called from the next payment.
            List<Callback<string>> callbacks = new List<Callback<string>>(s_MessageCallbacks);
            for (int i = 0; i < callbacks.Count; i++)
            {
                callbacks[i](methodName);
            }
        }
    }

    private static Dictionary<string, string> s_Values = null;

    private static string ValuesFile
    {
        get { return Path.Combine(Application.persistentDataPath, "PlatformValues.txt"); }
    }

    private static Dictionary<string, string> Values
    {
        get
        {
            if (s_Values == null)
            {
                s_Values = new Dictionary<string, string>();
                if (File.Exists(ValuesFile))
                {
                    foreach (string line in File.ReadAllLines(ValuesFile))
                    {
                        int eq = line.IndexOf('=');
                        // eq > 0 skips lines with no '=' and lines starting with '='. Only the
                        // first '=' splits, so "a=b=c" stores key "a" with value "b=c", and a
                        // later line with the same key wins.
                        if (eq > 0)
                        {
                            s_Values[line.Substring(0, eq)] = line.Substring(eq + 1);
                        }
                    }
                }
            }
            return s_Values;
        }
    }

    /// <summary>
    /// 没有保存过的键为空字符串
    /// </summary>
    public static string GetValue(string key)
    {
        string value = null;
        return Values.TryGetValue(key, out value) ? value : string.Empty;
    }

    public static void SetValue(string key, string value)
    {
        Values[key] = value;
        List<string> lines = new List<string>();
        foreach (KeyValuePair<string, string> kv in Values)
        {
            lines.Add(kv.Key + "=" + kv.Value);
        }
        // Writes every cached key, not only the changed one, so the file always mirrors the map in
        // memory.
        File.WriteAllLines(ValuesFile, lines.ToArray());
    }
}
