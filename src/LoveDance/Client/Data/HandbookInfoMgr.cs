namespace LoveDance.Client.Data
{
    /// <summary>
    /// The handbook's lookups that the cloth windows read.
    /// </summary>
    public static class HandbookInfoMgr
    {
        /// <summary>
        /// The sprite of a cloth attribute's tag.
        /// </summary>
        public static string GetAttrSpriteNameByID(byte attrID)
        {
            // No table or message of the first commit names the attribute tags' sprites: no sprite.
            return string.Empty;
        }
    }
}
