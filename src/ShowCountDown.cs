/*
 * Counts down from one hour while its label is enabled, showing only the seconds part as two
 * digits.
 */
using UnityEngine;


public class ShowCountDown : MonoBehaviour {
    [SerializeField]
    UILabel m_LabelHintTime;

    float mEndWaitingTime = 60*60;
	
    void Update()
    {
        if (m_LabelHintTime.enabled && mEndWaitingTime > 0)
        {
            mEndWaitingTime -= Time.deltaTime;

            int sec = (int)mEndWaitingTime % 60;
            m_LabelHintTime.text = sec.ToString("d2");
        }
    }
}
