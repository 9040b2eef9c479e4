namespace LoveDance.Client.Common
{
    /// <summary>
    /// What the item bag pick shows: all clothes, or one part of them.
    /// </summary>
    public enum ItemBagFilter : byte
    {
        CLOTH = 0,
        HAIR,
        JACKET,
        PANT,
        SHOES,
    }
}
