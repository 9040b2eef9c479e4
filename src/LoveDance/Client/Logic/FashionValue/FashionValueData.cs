using LoveDance.Client.Logic.Room;

namespace LoveDance.Client.Logic.FashionValue
{
    /// <summary>
    /// The fashion bonus of a dance: a dancer whose clothes' fashion value reaches the bonus value
    /// gets the fashion buff.
    /// </summary>
    public static class FashionValueData
    {
        /// <summary>
        /// The fashion value that earns the buff; no message or table of the first commit carries
        /// it, so it is 0 (no bonus).
        /// </summary>
        private static uint s_AdditionFashionValue = 0;

        /// <summary>
        /// The fashion value of the clothes a dancer in the room wears; 0 for a role not there.
        /// </summary>
        public static uint GetRoleFashionValue(uint roleID)
        {
            PlayerBase player = RoomData.GetRoomPlayerByID(roleID);
            if (player != null && player.RoleItem != null)
            {
                return player.RoleItem.GetEquipFashion();
            }
            return 0;
        }

        /// <summary>
        /// Whether this dance gives a fashion bonus at all.
        /// </summary>
        public static bool NeedAdditionFashionValue()
        {
            return s_AdditionFashionValue > 0;
        }

        public static bool HaveAdditionFashionValue(uint fashionValue)
        {
            return NeedAdditionFashionValue() && fashionValue >= s_AdditionFashionValue;
        }
    }
}
