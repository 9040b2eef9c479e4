namespace LoveDance.Client.Common.Helper
{
    /// <summary>
    /// A loader of a text file: the bytes handed to LoadDataFromBuffer are the file's text.
    /// </summary>
    public abstract class TxtDataLoader : StaticDataLoader
    {
    }
}
