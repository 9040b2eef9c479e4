/*
 * Describes a photo wall style through settable lock, selection, trial and enough-intimacy or
 * enough-medal flags, plus its id, intimacy index, maximum count and unlock item.
 */
using LoveDance.Client.Network;
using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.Couple
{
    public interface IPhotoWallStyle
    {
        bool LockState { get; set; }

        bool Selected{ get; set; }

        bool Trying { get; set; }

        int ID { get; set; }

        int IntimacyIndex { get; set; }

        int MaxNum { get; set; }

        bool EnoughIntimacyIndex { get; set; }

        bool EnoughMedal { get; set; }

        RewardItemElem UnlockNeedItem { get; set; }
    }
}
