/*
 * Runs both steps through UnityLogic's async calls, passing on each yielded step so the caller's
 * coroutine drives the closing to its end before the opening starts.
 */
using System.Collections;
using LoveDance.Client.Common;
using LoveDance.Client.Logic.Scene;

namespace LoveDance.Client.Logic.StarMentor
{
    /// <summary>
    /// Goes into the star mentor: every window goes, then the star mentor window opens.
    /// </summary>
    public class StarMentorSceneSwitch : SceneSwitchBase
    {
        public override IEnumerator Switch()
        {
            // With no UnityLogic set, the switch ends at once, closing and opening nothing.
            if (CommonLogicData.UnityLogic == null)
            {
                yield break;
            }
            IEnumerator itor = CommonLogicData.UnityLogic.DestoryAllUIAsync();
            while (itor.MoveNext())
            {
                yield return itor.Current;
            }
            // The star mentor window gets null as its argument.
            itor = CommonLogicData.UnityLogic.ShowUIAsync(UIFlag.ui_starmentor, null);
            while (itor.MoveNext())
            {
                yield return itor.Current;
            }
        }
    }
}
