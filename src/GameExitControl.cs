using LoveDance.Client.Common;
using LoveDance.Client.Data.Tips;
using LoveDance.Client.Logic.Tips;

/// <summary>
/// The boxes that stop the game until the player answers, their texts being the tips
/// "GameExitBoxType_" + the box type.
/// </summary>
public static class GameExitControl
{
    /// <summary>
    /// A box with one button that runs yesCallback.
    /// </summary>
    public static void ShowYesBox(GameExitBoxType boxType, Callback yesCallback)
    {
        TipsBoxMgr.ShowOKTipsBox(SystemTips.GetTipsContent("GameExitBoxType_" + boxType), delegate()
        {
            if (yesCallback != null)
            {
                yesCallback();
            }
        });
    }
}
