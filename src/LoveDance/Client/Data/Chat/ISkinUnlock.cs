/*
 * Extends IXQFileLoadable with a settable ChatUnlockType key and a read-only array of tips.
 */
using LoveDance.Client.Data;
using LoveDance.Client.Data.Chat;

namespace LoveDance.Client.Data.Chat
{
    public interface ISkinUnlock : IXQFileLoadable
    {
        ChatUnlockType Key { get; set; }
        string[] Tips { get; }
    }
}
