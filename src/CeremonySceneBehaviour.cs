using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The dance-group ceremony room: the applicant's and the rookies' stands, the ceremony's UI root
/// and the PlayMaker machine that runs the ceremony (as WeddingSceneBehaviour runs a wedding).
/// </summary>
public class CeremonySceneBehaviour : CSceneBehaviour
{
    [SerializeField]
    GameObject m_UIRoot;
    [SerializeField]
    Transform m_TransApplicant;
    [SerializeField]
    Transform[] m_TransRookies;
    [SerializeField]
    PlayMakerFSM m_CeremonyCtrlFSM;

    List<int> m_RookieIndexList = new List<int>();

    public new CSceneCamera CameraControl
    {
        get { return base.CameraControl as CSceneCamera; }
    }

    public GameObject UIRoot
    {
        get { return m_UIRoot; }
    }

    public Transform TransApplicant
    {
        get { return m_TransApplicant; }
    }

    /// <summary>
    /// The stand of the rookie with that index; none past the stands.
    /// </summary>
    public Transform GetRookieTransByIndex(int index)
    {
        if (m_TransRookies != null && index >= 0 && index < m_TransRookies.Length)
        {
            return m_TransRookies[index];
        }
        return null;
    }

    /// <summary>
    /// The ceremony starts with these rookies: its UI shows and its machine runs (the event names
    /// are this behaviour's own, as the wedding's machine has its own).
    /// </summary>
    public void StartCeremony(List<int> rookieIndexList)
    {
        m_RookieIndexList.Clear();
        m_RookieIndexList.AddRange(rookieIndexList);
        if (m_UIRoot != null)
        {
            m_UIRoot.SetActive(true);
        }
        if (m_CeremonyCtrlFSM != null)
        {
            m_CeremonyCtrlFSM.SendEvent("start_ceremony");
        }
    }

    public void StopCeremony()
    {
        if (m_CeremonyCtrlFSM != null)
        {
            m_CeremonyCtrlFSM.SendEvent("stop_ceremony");
        }
        if (m_UIRoot != null)
        {
            m_UIRoot.SetActive(false);
        }
    }

    /// <summary>
    /// Shows the titles of the players on the applicant's stand and on the stands of the
    /// ceremony's rookies.
    /// </summary>
    public void ShowPlayerTitle()
    {
        List<Transform> stands = new List<Transform>();
        stands.Add(m_TransApplicant);
        for (int i = 0; i < m_RookieIndexList.Count; i++)
        {
            stands.Add(GetRookieTransByIndex(m_RookieIndexList[i]));
        }
        for (int i = 0; i < stands.Count; i++)
        {
            if (stands[i] != null)
            {
                foreach (PlayerBase player in stands[i].GetComponentsInChildren<PlayerBase>(true))
                {
                    if (player.RoleTitle != null)
                    {
                        player.RoleTitle.EnableTitle(true);
                    }
                }
            }
        }
    }
}
