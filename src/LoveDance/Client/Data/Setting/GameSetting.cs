/*
 * Eagerly created singleton that applies the frame-counter display and vertical sync settings
 * through Unity.
 */
using UnityEngine;
using LoveDance.Client.Logic;

namespace LoveDance.Client.Data.Setting
{   
    public class GameSetting
    {
        private static GameSetting mInstance = new GameSetting();

        public static GameSetting gameSetting
        {
            get
            {
                return mInstance;
            }
        }

        public int VSyncCount
        {
            set
            {
                // When UseVSync is false the count is forced to 0, so a value of 2 becomes 0. The
                // result is pushed to QualitySettings on every set.
                int cout = PlayerSetting.UseVSync ? value : 0;
                if (m_nVSyncCount != cout)
                {
                    m_nVSyncCount = cout;
                }
                QualitySettings.vSyncCount = m_nVSyncCount;
            }
        }

        private int m_nVSyncCount = 0;

        private ShowFrame m_DebugFrame;
        /// <summary>
        /// Null unless InitGameSetting ran with showFrame true.
        /// </summary>
        public ShowFrame DebugFrame
        { 
            get
            {
                return m_DebugFrame;
            }
        }

        public void InitGameSetting(GameObject targetObject, bool showFrame, int vsyncCount)
        {
            if (showFrame)
            {
                m_DebugFrame = targetObject.AddComponent<ShowFrame>();
            }

            VSyncCount = vsyncCount;
        }

    }
}
