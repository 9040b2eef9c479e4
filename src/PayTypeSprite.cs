using UnityEngine;
using LoveDance.Client.Common;

/// <summary>
/// The currency sprite shown for a pay type, set in the inspector.
/// </summary>
[System.Serializable]
public class PayTypeSprite
{
    [SerializeField]
    private Pay_Type m_PayType;
    [SerializeField]
    private AtlasSpriteString m_SpriteString;

    public Pay_Type PayType
    {
        get { return m_PayType; }
    }

    public AtlasSpriteString SpriteString
    {
        get { return m_SpriteString; }
    }
}
