namespace LoveDance.Client.Logic.DanceGroup
{
    /// <summary>
    /// 自己的舞团. The group info message (GameMsg_S2C_DanceGroupInfo) carries only the place the
    /// request came from, so no group is known and its info never reads as loaded; no message of
    /// the game carries the player's contribution, so it stays 0.
    /// </summary>
    public class MyDanceGroupData
    {
        //是否加入了舞团
        public static bool HasDanceGroup = false;

        //舞团信息已加载（大于0）
        public static int LoadOverMyDanceInfo = 0;

        //我在舞团的贡献
        public static uint m_MyContribution = 0;
    }
}
