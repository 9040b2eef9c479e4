/*
 * Byte codes for ClothEffectFilter, Hair = 0 to Seal = 5, and for ClothEffectSucType, LevelUp = 0
 * and Replace = 1.
 */
namespace LoveDance.Client.Logic.Cloth
{
    public enum ClothEffectFilter : byte
    {
        Hair = 0,

        Coat = 1,

        Pant = 2,

        Shoes = 3,

        Suit = 4,

        Seal = 5,
    }

    public enum ClothEffectSucType : byte
    {
        LevelUp = 0,

        Replace = 1,
    }
}
