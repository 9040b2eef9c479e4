/*
 * Registers this object once with the current CSceneBehaviour as a scene event item that reports
 * its serialized AmusementEvent as a byte. If no scene is current at Awake, Update retries every
 * frame until one is, and m_IsRegister stops later frames from registering it again.
 */
using UnityEngine;
using LoveDance.Client.Common;

public class SceneEventItem : MonoBehaviour,ISceneEventItem
{
    [SerializeField]
    AmusementEvent m_EventID;
	private bool m_IsRegister = false;

    public byte EventID
    {
        get { return (byte)m_EventID; }
    }

    public GameObject Go
    {
        get { return gameObject; }
    }

    void Awake()
    {
        if (CSceneBehaviour.Current != null)
        {
            CSceneBehaviour.Current.RegisterSceneEventItem(this);
            m_IsRegister = true;
        }
    }

    void Update()
    {
        if(!m_IsRegister && CSceneBehaviour.Current != null)
        {
            CSceneBehaviour.Current.RegisterSceneEventItem(this);
            m_IsRegister = true;
        }
    }
}
