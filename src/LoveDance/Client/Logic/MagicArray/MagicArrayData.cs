namespace LoveDance.Client.Logic.MagicArray
{
    /// <summary>
    /// The magic arrays' configs and free calls. No message or table carries them
    /// (MSG_S2C_SyncMagicArrayConfig has no message class), so they keep their plain default state:
    /// not open, no array, no free call.
    /// </summary>
    public class MagicArrayData
    {
        public static bool IsOpen
        {
            get { return false; }
        }

        /// <summary>
        /// The config of the magic array at this index, null when there is none.
        /// </summary>
        public static MagicArrayInfo GetMagicArrayInfoByIndex(ushort index)
        {
            return null;
        }

        /// <summary>
        /// Whether any magic array has a free call now.
        /// </summary>
        public static bool HasFreeCall()
        {
            return false;
        }
    }
}
