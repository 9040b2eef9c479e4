namespace LoveDance.Client.Logic.MagicArray
{
    /// <summary>
    /// The config of one magic array, as the server syncs it (MSG_S2C_SyncMagicArrayConfig).
    /// </summary>
    public class MagicArrayInfo
    {
    }
}
