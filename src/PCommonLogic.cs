using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using Billing;

/// <summary>
/// 与运行平台（手机SDK）的接口：平台方法调用、平台消息回调、平台保存的键值。
/// 支付类的方法交给商店的计费服务，付款成功后平台消息回调收到方法名。
/// </summary>
public static class PCommonLogic
{
    /// <summary>
    /// 需要付款的平台方法
    /// </summary>
    private static readonly string[] PAY_METHODS = new string[] { "Recharge", "BuyGrowMonthCardOrderId" };

    private static List<Callback<string>> s_MessageCallbacks = new List<Callback<string>>();

    public static void RegisterMessageCallback(Callback<string> callback)
    {
        if (callback != null && !s_MessageCallbacks.Contains(callback))
        {
            s_MessageCallbacks.Add(callback);
        }
    }

    public static void CallPlatformMethod(string methodName, string[] args)
    {
        string param = args != null ? string.Join(",", args) : string.Empty;
        if (System.Array.IndexOf(PAY_METHODS, methodName) < 0)
        {
            Debug.Log("PCommonLogic.CallPlatformMethod " + methodName + "(" + param + ")");
            return;
        }
        if (BillingService.RequestPayment(methodName, param) == PaymentAnswer.Paid)
        {
            List<Callback<string>> callbacks = new List<Callback<string>>(s_MessageCallbacks);
            for (int i = 0; i < callbacks.Count; i++)
            {
                callbacks[i](methodName);
            }
        }
    }

    public static string GetValue(string key)
    {
        return PlayerPrefs.GetString(key, string.Empty);
    }

    public static void SetValue(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }
}
