namespace LoveDance.Client.Logic.DanceGroup
{
    /// <summary>
    /// The player's own dance group. No message of the game carries the player's contribution, so
    /// it stays 0.
    /// </summary>
    public class MyDanceGroupData
    {
        //我在舞团的贡献
        public static uint m_MyContribution = 0;
    }
}
