/*
 * Unity component that owns a NetMsgObserver. It enables the observer in OnEnable, disables it in
 * OnDisable, and clears its processors in OnDestroy. Subclasses overriding these methods must call
 * the base methods.
 */
using UnityEngine;
using LoveDance.Client.Network;

public class NetMonoBehaviour : MonoBehaviour
{
    public NetMsgObserver NetObserver
    {
        get
        {
            return this.m_NetObserver;
        }
    }

    protected virtual void OnEnable()
    {
        this.m_NetObserver.Enable();
    }

    protected virtual void OnDisable()
    {
        this.m_NetObserver.Disable();
    }

    protected virtual void OnDestroy()
    {
        this.m_NetObserver.ClearNetMsgProcessor();
        // After destruction NetObserver returns null.
        this.m_NetObserver = null;
    }

    private NetMsgObserver m_NetObserver = new NetMsgObserver();
}
