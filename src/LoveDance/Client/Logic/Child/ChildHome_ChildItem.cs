/*
 * Unity component that passes its OnClick on to a target GameObject set through SetTarget; it does
 * nothing until a target is set, and the target need not handle the message.
 */
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Network.Child;
using LoveDance.Client.Network.Player;

namespace LoveDance.Client.Logic.Child
{
    public class ChildHome_ChildItem : MonoBehaviour
    {
        GameObject mTarget;

        public void SetTarget(GameObject target)
        {
            mTarget = target;
        }

        void OnClick()
        {
            if (mTarget != null)
            {
                mTarget.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            }
        }

    }

}
