/*
 * Routes a click on a headline object to the current StarShowScene. It passes this object's
 * configured sex and index so the scene knows which headline was clicked.
 */
using LoveDance.Client.Common;
using LoveDance.Client.Logic;
using UnityEngine;

public class StarShowSceneEvent : MonoBehaviour
{
    [SerializeField]
    private Sex_Type m_SexType;

    [SerializeField]
    private byte m_Index;

    private StarShowScene m_CurScene;

    void OnClick()
    {
        // The scene lookup is cached after the first success. Until then each click retries it,
        // and an error is logged if it still fails.
        if (m_CurScene == null)
        {
            SceneBehaviourBase baseScene = CommonLogicData.CurrentSceneBehaviour;
            if (baseScene != null)
            {
                m_CurScene = baseScene.GetComponent<StarShowScene>();
            }
        }

        if (m_CurScene != null)
        {
            m_CurScene.OnClickHeadline(m_SexType, m_Index);
        }
        else
        {
            Debug.LogError("StarShowSceneEvent.OnClick m_CurScene can not be null");
        }
    }
}
