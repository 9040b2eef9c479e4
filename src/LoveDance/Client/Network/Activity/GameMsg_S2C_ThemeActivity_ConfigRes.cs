namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Answers the theme activity's config request; the windows re-read ThemeActivityData on it, so it carries no values.
    /// </summary>
    public class GameMsg_S2C_ThemeActivity_ConfigRes : GameMsgBase
    {
        public GameMsg_S2C_ThemeActivity_ConfigRes()
            : base(GameMsgType.MSG_S2C_ThemeActivity_ConfigRes)
        {
        }
    }
}
