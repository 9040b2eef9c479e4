using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.StarShow
{
    /// <summary>
    /// The star show's tips mark and its guide step. No message or table carries them,
    /// so they keep their plain default state (no tips, no guide).
    /// </summary>
    public class StarShowData
    {
        public static bool HasTips
        {
            get { return false; }
        }

        public static StarShowGuideStep CurGuideStep
        {
            get { return StarShowGuideStep.None; }
        }

        /// <summary>
        /// The handler would hear each change of the tips mark; the mark never changes here.
        /// </summary>
        public static void RegistOnChangeTips(Callback<bool> handler)
        {
        }

        public static void UnRegistOnChangeTips(Callback<bool> handler)
        {
        }

        /// <summary>
        /// The guide goes on to its next step; with no guide there is none to go to.
        /// </summary>
        public static void GoToNextGuide()
        {
        }

        /// <summary>
        /// The guide's text at a step; no table of the first commit carries the guide's texts.
        /// </summary>
        public static string GetGuideTips(StarShowGuideStep step)
        {
            return string.Empty;
        }

        /// <summary>
        /// Whether the step shows as a dialog rather than an arrow; no table of the first commit
        /// says which steps are dialogs, so none is.
        /// </summary>
        public static bool IsGuidingDialog(StarShowGuideStep step)
        {
            return false;
        }

        /// <summary>
        /// The guide goes back to the step when it has passed it; with no guide there is none.
        /// </summary>
        public static bool TryRevertGuide(StarShowGuideStep step)
        {
            return false;
        }

        public static bool IsGuidingAgent()
        {
            return CurGuideStep == StarShowGuideStep.TabAgent;
        }

        public static bool IsGuidingAnn()
        {
            return CurGuideStep == StarShowGuideStep.TabAnn;
        }

        /// <summary>
        /// Whether the guide is at the mall; no step of the guide names the mall.
        /// </summary>
        public static bool IsGuidingMall()
        {
            return false;
        }
    }
}
