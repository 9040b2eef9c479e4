/*
 * Forwards voice chat actions to a native Java class through PAndroidInterface.CallMethod, each
 * call naming the method to run and passing its arguments as an object array. Every method first
 * checks the voice function switch in SystemManager and does nothing when it is off, so callers
 * need no check of their own.
 */
using UnityEngine;
using LoveDance.Client.Network.SystemSetting;
using LoveDance.Client.Common;

public class PSpeechLogic
{
    public static void BeginRecord(string roleName, string param1, string param2)
    {
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Voice))
        {
            // The role name and both parameters go to the native login method, not to a recording
            // call.
            PAndroidInterface.CallMethod("ixlefengotyea.Ixlefengotyea", "GotyeaLogin", new object[] { roleName, param1, param2 });
        }
    }
    public static void PlaySpeech(string url)
    {
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Voice))
        {
            PAndroidInterface.CallMethod("ixlefengotyea.Ixlefengotyea", "startPlay", new object[] { url });
        }
    }
    public static void StopSpeech()
    {
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Voice))
        {
            PAndroidInterface.CallMethod("ixlefengotyea.Ixlefengotyea", "stopPlay", new object[] { });
        }
    }
    public static void StartRecord()
    {
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Voice))
        {
            // Starting, stopping and cancelling a recording take no arguments, so an empty array
            // is passed.
            PAndroidInterface.CallMethod("ixlefengotyea.Ixlefengotyea", "startTa", new object[] { });
        }
    }
    public static void StopRecord()
    {
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Voice))
        {
            PAndroidInterface.CallMethod("ixlefengotyea.Ixlefengotyea", "stopTo", new object[] { });
        }
    }
    public static void CancleRecord()
    {
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Voice))
        {
            PAndroidInterface.CallMethod("ixlefengotyea.Ixlefengotyea", "quxiaoLuYin", new object[] { });
        }
    }
    public static void VoiceLogin(string roleName)
    {
        if (SystemManager.SysMgr.GetFunctionState(FunctionSwitch.Voice))
        {
            Debug.Log("----------VoiceLogin----------");
            // Passes empty strings for both extra parameters; BeginRecord checks the switch again
            // before calling out.
            PSpeechLogic.BeginRecord(roleName, string.Empty, string.Empty);
        }
    }
}
