/*
 * Adds m_nRenderQueue, clamped to at least zero, to this renderer's material render queue on
 * Awake.
 */
using UnityEngine;

public class ChangeRenderQueue : MonoBehaviour {

    public int m_nRenderQueue;

    void Awake()
    {
        if(m_nRenderQueue < 0)
        {
            m_nRenderQueue = 0;
        }
		renderer.material.renderQueue += m_nRenderQueue;
    }

}
