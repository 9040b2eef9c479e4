/*
 * Describes one photo frame by id, style id, state, an unlock flag and the item it needs, all
 * settable.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Network;

namespace LoveDance.Client.Logic.Couple
{
    public interface IPhotoFrameInfo
    {
        int ID { get; set; }

        int StyleID { get; set; }

        EPhotoFrameState State { get; set; }

        bool MeetTheNeedsOfUnlock { get; set; }

        RewardItemElem NeedItem { get; set; }

    }
}
