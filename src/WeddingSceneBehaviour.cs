/*
 * Holds the stand points, FSMs and audio for a wedding scene. Awake hides the minister, groom,
 * bride and audience stand markers. SetNames writes the couple's names into string variables of
 * the name FSM, and StartWedding sends the "test_wedding" event to the control FSM. OnWeddingEnd
 * disables the audio source and passes OnWeddingEndEvent to the other components on this object.
 */
using UnityEngine;

public class WeddingSceneBehaviour : MonoBehaviour
{
    [SerializeField]
    Transform m_StandMinisterPlayer;
    [SerializeField]
    Transform m_StandGroomPlayer;
    [SerializeField]
    Transform m_StandBridePlayer;

    [SerializeField]
    Transform[] m_StandAudiencePlayer;

    [SerializeField]
    Transform m_BoyParentPlayer_Male;
    [SerializeField]
    Transform m_BoyParentPlayer_Female;

    [SerializeField]
    Transform m_GirlParentPlayer_Male;
    [SerializeField]
    Transform m_GirlParentPlayer_Female;

    [SerializeField]
    PlayMakerFSM m_WeddingCtrlFSM;

    [SerializeField]
    AudioSource m_AudioSource;

    [SerializeField]
    PlayMakerFSM m_NameFSM;

    public Transform StandMinisterPlayer
    {
        get { return m_StandMinisterPlayer; }
    }

    public Transform StandGroomPlayer
    {
        get { return m_StandGroomPlayer; }
    }

    public Transform StandBridePlayer
    {
        get { return m_StandBridePlayer; }
    }

    public Transform[] StandAudiencePlayer
    {
        get { return m_StandAudiencePlayer; }
    }

    public Transform BoyParentPlayer_Male
    {
        get { return m_BoyParentPlayer_Male; }
    }
    public Transform GirlParentPlayer_Male
    {
        get { return m_GirlParentPlayer_Male; }
    }

    public Transform BoyParentPlayer_Female
    {
        get { return m_BoyParentPlayer_Female; }
    }
    public Transform GirlParentPlayer_Female
    {
        get { return m_GirlParentPlayer_Female; }
    }

    public PlayMakerFSM WeddingCtrlFSM
    {
        get { return m_WeddingCtrlFSM; }
    }

    public PlayMakerFSM NameFSM
    {
        get { return m_NameFSM; }
    }

    void Awake()
    {
        // Only the minister, bride, groom and audience markers are hidden; the four parent
        // transforms keep their scene state.
        if (m_StandMinisterPlayer != null)
        {
            m_StandMinisterPlayer.gameObject.SetActive(false);
        }

        if (m_StandBridePlayer != null)
        {
            m_StandBridePlayer.gameObject.SetActive(false);
        }

        if (m_StandGroomPlayer != null)
        {
            m_StandGroomPlayer.gameObject.SetActive(false);
        }

        // A null array and null entries are skipped.
        if (m_StandAudiencePlayer != null)
        {
            foreach (Transform player in m_StandAudiencePlayer)
            {
                if (player != null)
                {
                    player.gameObject.SetActive(false);
                }
            }
        }
    }
    public void SetNames(string groomName, string brideName)
    {
        if (m_NameFSM != null)
        {
            // The names "boyname" and "girlname" must match string variables defined in the name
            // FSM.
            m_NameFSM.FsmVariables.GetFsmString("boyname").Value = groomName;
            m_NameFSM.FsmVariables.GetFsmString("girlname").Value = brideName;
        }
    }

    public void StartWedding()
    {
        if (m_WeddingCtrlFSM != null)
            m_WeddingCtrlFSM.SendEvent("test_wedding");
    }

    private void OnWeddingEnd()
    {
        if (m_AudioSource != null)
        {
            m_AudioSource.enabled = false;
        }
        // SendMessage reaches every component on this GameObject, and DontRequireReceiver keeps it
        // silent when none handles the message.
        gameObject.SendMessage("OnWeddingEndEvent", SendMessageOptions.DontRequireReceiver);
    }
}
