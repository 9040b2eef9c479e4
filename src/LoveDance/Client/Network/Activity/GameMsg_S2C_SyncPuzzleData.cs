namespace LoveDance.Client.Network.Activity
{
    /// <summary>
    /// Syncs the puzzle activity; the shortcut bar only refreshes its puzzle dot on it, so it carries no values.
    /// </summary>
    public class GameMsg_S2C_SyncPuzzleData : GameMsgBase
    {
        public GameMsg_S2C_SyncPuzzleData()
            : base(GameMsgType.MSG_S2C_SyncPuzzleData)
        {
        }
    }
}
