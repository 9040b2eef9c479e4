namespace LoveDance.Client.Common
{
    /// <summary>
    /// The magic arrays by index, as the switch buttons name them; the tip "SwitchMagicArray_" + the
    /// name is the array's title. The array of index 3 is bought with bound money (MbMagic).
    /// </summary>
    public enum MagicType
    {
        None = 0,
        NormalMagic = 1,
        SeniorMagic = 2,
        MbMagic = 3,
    }
}
