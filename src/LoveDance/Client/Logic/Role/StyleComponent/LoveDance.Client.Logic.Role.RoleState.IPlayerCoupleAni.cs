/*
 * Exposes a Unity GameObject and a method that takes an AnimationEvent.
 */
using UnityEngine;

namespace LoveDance.Client.Logic.Role.StyleComponent
{
    public interface IPlayerCoupleAni
    {
        GameObject MessageRisterGameobject { get; }

        void PlayerAnimationEvent(AnimationEvent newEvent);
    }
}
