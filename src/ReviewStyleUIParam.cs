using UnityEngine;

/// <summary>
/// A review pose set in a window's inspector: the animations the shown model loops.
/// </summary>
[System.Serializable]
public class ReviewStyleUIParam : IReviewStyleParam
{
    [SerializeField]
    string[] m_LoopAnimations = new string[0];

    public string[] LoopAnimations
    {
        get { return m_LoopAnimations; }
    }
}
