/*
 * Shows a number countdown and then hides itself. StartCoolDown shows the object and sets the
 * clock back one interval, so the first Update shows the top number at once. With a max of 3 and
 * an interval of 1, it shows 3 at once, then 2, then 1, and hides one second after 1. Time is
 * unscaled real time, so a paused time scale does not stop it.
 */
using UnityEngine;

public class UIHitDuck_CoolDown : MonoBehaviour
{
    [SerializeField]
    private UISprite m_Num;

    [SerializeField]
    private string m_SpritePrefix;

    [SerializeField]
    private float m_Interval = 1.0f;

    [SerializeField]
    private int m_MaxNum = 3;

    private bool m_CoolDowning = false;
    private float m_CurTime;

    private int m_CurNum = 0;

	// Use this for initialization
	void Start () 
    {
        gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (m_CoolDowning && (Time.realtimeSinceStartup - m_CurTime) >= m_Interval)
        {
            // After the last number has shown, m_CurNum is 0, so the next interval ends the
            // countdown instead of showing a number.
            m_CoolDowning = m_CurNum > 0;
            if (!m_CoolDowning)
            {
                gameObject.SetActive(false);
                return;
            }

            m_CurTime = Time.realtimeSinceStartup;
            SetSprite(m_SpritePrefix + m_CurNum);
            --m_CurNum;
        }
	}

    public void StartCoolDown()
    {
        m_CoolDowning = true;
        m_CurNum = m_MaxNum;
        m_CurTime = Time.realtimeSinceStartup - m_Interval;
        gameObject.SetActive(true);
    }

    private void SetSprite(string spriteName)
    {
        if (null != m_Num)
        {
            // An empty name or a missing atlas hides the number instead of showing a wrong sprite.
            if (string.IsNullOrEmpty(spriteName) || null == m_Num.atlas)
            {
                m_Num.gameObject.SetActive(false);
                return;
            }
            m_Num.gameObject.SetActive(true);
            m_Num.spriteName = spriteName;
            Vector3 localScale = GlobalFunc.SpriteScale(m_Num.atlas, spriteName);
            m_Num.gameObject.transform.localScale = localScale;            
        }
    }
}
