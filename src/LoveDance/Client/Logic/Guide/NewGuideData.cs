using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.MusicList;
using LoveDance.Client.Network;
using LoveDance.Client.Network.NewGuide;

namespace LoveDance.Client.Logic.Guide
{
    /// <summary>
    /// What the guide knows of the functions that open with the player's level: which are
    /// unlocked, the ones the last level-up opened (UnlockInfo, shown by the unlock notice), the
    /// camera of the world window and where a function's icon sits in it.
    /// </summary>
    public static class NewGuideData
    {
        public static Camera m_WorldUICarema = null;

        // No message carries a level-up (the unlock notice MSG_S2C_ShowUnlockFunc is dropped), so it stays null.
        public static LevelUnlockInfo UnlockInfo = null;

        /// <summary>
        /// The guide the server says the player is in, whether the guides are all done, and the
        /// step of that guide the player is at (steps count from 1).
        /// </summary>
        public static NewGuideStep m_NewGuideStep = NewGuideStep.None;
        public static bool m_GuideStepComplete = false;
        public static byte m_CurrentStep = 1;

        /// <summary>
        /// The icon of a function in the world window, set by the window that shows the icons.
        /// </summary>
        public static CallbackReturn<Transform, int> GetFuncTragetFunc = null;

        private static Dictionary<uint, bool> s_UnlockStates = new Dictionary<uint, bool>();

        /// <summary>
        /// A function the server has not told about is locked.
        /// </summary>
        public static bool GetUnlockState(UnlockFuncType funcType)
        {
            bool unlocked = false;
            s_UnlockStates.TryGetValue((uint)funcType, out unlocked);
            return unlocked;
        }

        public static void SetUnlockState(uint funcType, bool unlocked)
        {
            s_UnlockStates[funcType] = unlocked;
        }

        /// <summary>
        /// The player did the step of the guide they are at: the server is told, and the guide
        /// moves on to its next step.
        /// </summary>
        public static void NextGuideStep()
        {
            GameMsg_C2S_GuideStep msg = new GameMsg_C2S_GuideStep();
            msg.m_GuideID = (byte)m_NewGuideStep;
            msg.m_nIndex = m_CurrentStep;
            NetworkMgr.SendMsg(msg);
            m_CurrentStep++;
        }

        public static bool MusicListIsOpened()
        {
            return GetUnlockState(UnlockFuncType.MusicList) && MusicListData.IsOpen;
        }
    }
}
