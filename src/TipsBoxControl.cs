/// <summary>
/// The prompt calls of TipsBoxMgr under the name the windows use.
/// </summary>
public class TipsBoxControl : LoveDance.Client.Logic.Tips.TipsBoxMgr
{
}
