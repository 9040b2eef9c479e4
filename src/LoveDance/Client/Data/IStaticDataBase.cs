namespace LoveDance.Client.Data
{
    /// <summary>
    /// A table row kept by its uint ID.
    /// </summary>
    public interface IStaticDataBase : IXQFileLoadable
    {
        uint ID { get; }
    }

    /// <summary>
    /// A table row kept by a key of its own type; rows that are not valid are dropped on load.
    /// </summary>
    public interface IStaticDataBase<K> : IXQFileLoadable
    {
        K Key { get; }

        bool IsDataValid { get; }
    }

    /// <summary>
    /// A table row kept under two keys: Type groups the rows and Key picks one within its group.
    /// </summary>
    public interface IStaticDataBase<T, K> : IStaticDataBase<K>
    {
        T Type { get; }
    }
}
