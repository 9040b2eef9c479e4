using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Network;

namespace LoveDance.Client.Logic.Loading
{
    /// <summary>
    /// The wait for a server reply after a request. StartWaiting begins a wait for any of the
    /// given message types; the first of them to arrive ends it, or it times out after
    /// TimeOutSeconds and calls the time-out callback, if one was given. A new wait replaces the
    /// one in progress.
    /// </summary>
    public static class MsgWaitMgr
    {
        public const float TimeOutSeconds = 10f;

        public static bool IsWaiting
        {
            get { return s_WaitTypes.Count > 0; }
        }

        public static void StartWaiting(params GameMsgType[] waitMsg)
        {
            StartWaiting(waitMsg, null);
        }

        public static void StartWaiting(GameMsgType[] waitMsg, Callback timeOutCB)
        {
            s_WaitTypes.Clear();
            s_WaitTypes.AddRange(waitMsg);
            s_TimeOutCB = timeOutCB;
            s_fDeadline = Time.realtimeSinceStartup + TimeOutSeconds;
        }

        /// <summary>
        /// Called by NetworkMgr for every message it decodes.
        /// </summary>
        public static void OnMsgReceived(GameMsgType msgType)
        {
            if (s_WaitTypes.Contains(msgType))
            {
                s_WaitTypes.Clear();
                s_TimeOutCB = null;
            }
        }

        /// <summary>
        /// Called each engine frame by NetworkMgr: ends a wait whose time is up.
        /// </summary>
        public static void Update()
        {
            if (IsWaiting && Time.realtimeSinceStartup >= s_fDeadline)
            {
                Callback timeOutCB = s_TimeOutCB;
                Debug.LogWarning("MsgWaitMgr: no reply " + s_WaitTypes[0] + " in " + TimeOutSeconds + "s");
                s_WaitTypes.Clear();
                s_TimeOutCB = null;
                if (timeOutCB != null)
                {
                    timeOutCB();
                }
            }
        }

        private static List<GameMsgType> s_WaitTypes = new List<GameMsgType>();

        private static Callback s_TimeOutCB;

        private static float s_fDeadline;
    }
}
