namespace LoveDance.Client.Loader
{
    /// <summary>
    /// The songs' audio files.
    /// </summary>
    public static class MusicLoader
    {
        /// <summary>
        /// True when the server's version list gives the song's audio file (source name plus
        /// extension) another version than the client's list does, so it has to be downloaded.
        /// </summary>
        public static bool CheckResNeedUpdate(string musicSource, string extension)
        {
            if (string.IsNullOrEmpty(musicSource))
            {
                return false;
            }
            return WWWDownLoaderConfig.CheckResNeedUpdate(musicSource + extension);
        }
    }
}
