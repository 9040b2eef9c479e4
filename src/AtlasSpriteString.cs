using UnityEngine;

/// <summary>
/// A sprite picked in the inspector: its atlas and its name there.
/// </summary>
[System.Serializable]
public class AtlasSpriteString
{
    [SerializeField]
    private UIAtlas m_Atlas;
    [SerializeField]
    private string m_SpriteName;

    public UIAtlas Atlas
    {
        get { return m_Atlas; }
    }

    public string SpriteName
    {
        get { return m_SpriteName; }
    }
}
