namespace LoveDance.Client.Common
{
    /// <summary>
    /// Values shared across the client.
    /// </summary>
    public class CommonDef
    {
        /// <summary>
        /// The resource config files, and the file listing their versions.
        /// </summary>
        public static readonly string[] SD_ASSETBUNDLE_CONFIGS = new string[] { "assetbundleconfig.txt" };
        public const string SD_ASSETBUNDLE_CONFIGS_VERSION = "assetbundleconfigversion.txt";

        /// <summary>
        /// Vertical sync counts of the idle scenes (world) and of the playing scenes.
        /// No table or setting file gives them.
        /// </summary>
        public const int GAMESETTING_IDLE_VSYNC = 2;
        public const int GAMESETTING_PLAY_VSYNC = 1;

        /// <summary>
        /// The colour channels a dye plan sets, by part index. No table gives them.
        /// </summary>
        public static readonly int[] ChannelPropertyIDs = new int[] { 0, 1 };

        /// <summary>
        /// Where the charge version of the client is downloaded; none in this build.
        /// </summary>
        public static string s_DownloadChargeURL = string.Empty;

        /// <summary>
        /// The selection event's currencies as items: the two the selection table names, and the
        /// mall's. No table or message gives the mall's (SELECTION_DZB_ID), so it stays 0.
        /// </summary>
        public static uint SELECTION_XYB_ID = 0;
        public static uint SELECTION_BIXIN_ID = 0;
        public static uint SELECTION_DZB_ID = 0;

        /// <summary>
        /// Every cloth part a player wears.
        /// </summary>
        public static readonly ItemCloth_Type[] ALL_ITEM_CLOTH_TYPE = new ItemCloth_Type[]
        {
            ItemCloth_Type.ItemCloth_Type_Hair,
            ItemCloth_Type.ItemCloth_Type_Face,
            ItemCloth_Type.ItemCloth_Type_Body,
            ItemCloth_Type.ItemCloth_Type_Leg,
            ItemCloth_Type.ItemCloth_Type_Feet,
            ItemCloth_Type.ItemCloth_Type_Cap,
            ItemCloth_Type.ItemCloth_Type_Facial_Content,
            ItemCloth_Type.ItemCloth_Type_Shoulders,
            ItemCloth_Type.ItemCloth_Type_Wing,
            ItemCloth_Type.ItemCloth_Type_LeftHand,
            ItemCloth_Type.ItemCloth_Type_RightHand,
            ItemCloth_Type.ItemCloth_Type_Wrist,
            ItemCloth_Type.ItemCloth_Type_Hip,
            ItemCloth_Type.ItemCloth_Type_LegWear,
            ItemCloth_Type.ItemCloth_Type_Suit,
            ItemCloth_Type.ItemCloth_Type_TattooArm,
            ItemCloth_Type.ItemCloth_Type_TattooBody,
            ItemCloth_Type.ItemCloth_Type_TattooLeg,
        };

        /// <summary>
        /// The day number with its unit, e.g. 5 and "Day" give "5Day"; bPadding writes days below
        /// 10 with two digits ("05Day").
        /// </summary>
        public static string GetDayStr(byte day, bool bPadding, string unit)
        {
            return (bPadding ? day.ToString("00") : day.ToString()) + unit;
        }
    }
}
