namespace LoveDance.Client.Data.Item
{
    /// <summary>
    /// The specific types of a badge (the third level of its classification); a portrait badge is
    /// the one the magic array's preview shows on the model.
    /// </summary>
    public enum ItemBadgeType : byte
    {
        BadgeType_Portrait = 1,
    }
}
