/*
 * Turns a press or release on this object into an OnDrumDown or OnDrumUp message to m_Target,
 * carrying the configured beat type.
 */
using UnityEngine;

public class TaiguDrumBeat : MonoBehaviour
{
    [SerializeField]
    private GameObject m_Target;
    [SerializeField]
    private TaiguBeatType m_BeatType;

    private void OnPress(bool isPressed)
    {
        // Missing handlers on m_Target are ignored; m_Target itself must be assigned.
        if (isPressed)
            m_Target.SendMessage("OnDrumDown", m_BeatType, SendMessageOptions.DontRequireReceiver);
        else
            m_Target.SendMessage("OnDrumUp", m_BeatType, SendMessageOptions.DontRequireReceiver);
    }
}
