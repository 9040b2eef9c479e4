using System;
using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.StarShow
{
    /// <summary>
    /// The star show's tips mark and its guide step. No message or table carries them,
    /// so they keep their plain default state (no tips, no guide).
    /// </summary>
    public class StarShowData
    {
        private static bool s_HasTips = false;
        private static StarShowGuideStep s_CurGuideStep = StarShowGuideStep.None;
        private static Callback<bool> s_OnChangeTips = null;

        public static bool HasTips
        {
            get { return s_HasTips; }
        }

        public static StarShowGuideStep CurGuideStep
        {
            get { return s_CurGuideStep; }
        }

        /// <summary>
        /// The handler hears whether the tips mark shows each time it changes.
        /// </summary>
        public static void RegistOnChangeTips(Callback<bool> handler)
        {
            s_OnChangeTips += handler;
        }

        public static void UnRegistOnChangeTips(Callback<bool> handler)
        {
            s_OnChangeTips -= handler;
        }

        /// <summary>
        /// The guide goes on to its next step; after the last one it is over (None).
        /// </summary>
        public static void GoToNextGuide()
        {
            if (s_CurGuideStep != StarShowGuideStep.None)
            {
                StarShowGuideStep next = s_CurGuideStep + 1;
                s_CurGuideStep = Enum.IsDefined(typeof(StarShowGuideStep), next) ? next : StarShowGuideStep.None;
            }
        }
    }
}
