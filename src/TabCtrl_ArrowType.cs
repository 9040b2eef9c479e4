/*
 * Moves an arrow between tab objects along one axis. ResetArrowTo snaps it to a tab by index, and
 * OnClickEvent tweens it to the clicked object with iTween. When the tween finishes it calls
 * OnAnimationEnd, which snaps the arrow to the exact coordinate of the latest target. The other
 * two coordinates of the arrow are never changed.
 */
using UnityEngine;
using System.Collections;

//Tab箭头 箭头从一个位置移动到另外一个位置   ResetArrowTo : 加载后把箭头设置到对应的位置上

public class TabCtrl_ArrowType : MonoBehaviour
{
    /// <summary>
    /// Horizontal moves the arrow only on x and Vertical only on y.
    /// </summary>
    public enum Arrangement : byte
    {
        Horizontal = 0,
        Vertical
    }

    [SerializeField]
    Arrangement m_Arrangement = Arrangement.Horizontal;

    [SerializeField]
    GameObject m_objArrow;

    [SerializeField]
    float m_nSpeed;

    [SerializeField]
    float m_nTime;

    [SerializeField]
    GameObject[] m_tabObjs;

    GameObject m_TargetObj;

    public void ResetArrowTo(int nIndex)
    {
        // Indexes at or past the array length are logged and change nothing.
        if (nIndex < m_tabObjs.Length)
        {
            m_TargetObj = m_tabObjs[nIndex];
            Vector3 vector = m_objArrow.transform.position;

            switch (m_Arrangement)
            {
                case Arrangement.Horizontal:
                    m_objArrow.transform.position = new Vector3(m_TargetObj.transform.position.x, vector.y, vector.z);
                    break;
                case Arrangement.Vertical:
                    m_objArrow.transform.position = new Vector3(vector.x, m_TargetObj.transform.position.y, vector.z);
                    break;
            }
        }
        else
        {
            Debug.LogError("TabCtrl_ArrowType ResetArrowTo :" + nIndex);
        }
    }

    public void OnClickEvent(GameObject obj)
    {
        m_TargetObj = obj;
        // iTween reads its options from this hashtable; only the axis that matches the arrangement
        // is set, so the arrow keeps its other coordinates.
        System.Collections.Hashtable param = new System.Collections.Hashtable();
        param["speed"] = m_nSpeed;
        param["time"] = m_nTime;
        switch (m_Arrangement)
        {
            case Arrangement.Horizontal:
                param["x"] = obj.transform.position.x;
                break;
            case Arrangement.Vertical:
                param["y"] = obj.transform.position.y;
                break;
        }
        // iTween sends the "OnAnimationEnd" message, with argument "end", to this gameObject when
        // the move completes.
        param["oncomplete"] = "OnAnimationEnd";
        param["oncompleteparams"] = "end";
        param["oncompletetarget"] = gameObject;
        iTween.MoveTo(m_objArrow, param);
    }

    public void OnAnimationEnd(string f)
    {
        // Snaps to m_TargetObj's position at the moment the tween ends; a ResetArrowTo call during
        // the tween changes which tab that is.
        Vector3 vector = m_objArrow.transform.position;
        switch (m_Arrangement)
        {
            case Arrangement.Horizontal:
                m_objArrow.transform.position = new Vector3(m_TargetObj.transform.position.x, vector.y, vector.z);
                break;
            case Arrangement.Vertical:
                m_objArrow.transform.position = new Vector3(vector.x, m_TargetObj.transform.position.y, vector.z);
                break;
        }
    }
}
