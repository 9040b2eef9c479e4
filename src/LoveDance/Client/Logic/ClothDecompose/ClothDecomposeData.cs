namespace LoveDance.Client.Logic.ClothDecompose
{
    /// <summary>
    /// The cloth decompose as the server last told it (MSG_S2C_GetClothDecomposeInfoResult).
    /// </summary>
    public class ClothDecomposeData
    {
        public static bool IsOpen = false;
    }
}
