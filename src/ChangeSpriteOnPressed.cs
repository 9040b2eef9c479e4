/*
 * Swaps a UISprite's image to m_PressNameSpriteName when OnState gets 1, and back to the name
 * captured at Start when it gets 0.
 */
using UnityEngine;

/// <summary>
/// 按下时切换图片
/// </summary>
public class ChangeSpriteOnPressed : MonoBehaviour
{
    [SerializeField]
    string m_PressNameSpriteName;

    UISprite m_sprite;

    string m_NormalSpriteName;
    void Start()
    {
        m_sprite = GetComponent<UISprite>();
        if (m_sprite != null)
        {
            m_NormalSpriteName = m_sprite.spriteName;
        }
    }
    void OnState(int state)
    {
        if (m_sprite != null)
        {
            // Other state values leave the sprite unchanged.
            if (state == 1)
            {
                m_sprite.spriteName = m_PressNameSpriteName;
            }
            if(state == 0)
            {
                m_sprite.spriteName = m_NormalSpriteName;
            }
        }
    }
}
