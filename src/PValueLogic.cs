/*
 * Caches whether the agreement was accepted, persisted through PCommonLogic under the key
 * AcceptArgeement.
 */
using UnityEngine;

public class PValueLogic
{
    private static string m_KeyAcceptArgeement = null;
    private static bool m_ValueAcceptArgeement = false;
    public static bool AcceptArgeement
    {
        get
        {
            // The first read loads the stored value; a missing or empty value stays false, and
            // anything other than "0" counts as true.
            if (string.IsNullOrEmpty(m_KeyAcceptArgeement))
            {
                m_KeyAcceptArgeement = "AcceptArgeement";
                string strAccept = PCommonLogic.GetValue(m_KeyAcceptArgeement); 
                if (!string.IsNullOrEmpty(strAccept))
                {
                    m_ValueAcceptArgeement = !strAccept.Equals("0");
                }
            }
            return m_ValueAcceptArgeement;
        }
        set
        {
            // Reading the getter first ensures the key is set before writing; only real changes
            // are saved.
            if (AcceptArgeement != value)
            {
                m_ValueAcceptArgeement = value;
                PCommonLogic.SetValue(m_KeyAcceptArgeement, m_ValueAcceptArgeement ? "1" : "0");
            }
        }
    }
}
