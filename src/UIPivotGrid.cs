using UnityEngine;

/// <summary>
/// Lays its active children out in one row of cellWidth, centred on its own position (the pivot):
/// three children of width 20 sit at -20, 0 and 20.
/// </summary>
public class UIPivotGrid : MonoBehaviour
{
    [SerializeField]
    private float m_CellWidth = 20f;

    public void Reposition()
    {
        int count = 0;
        foreach (Transform child in transform)
        {
            if (child.gameObject.activeSelf)
            {
                count++;
            }
        }
        float x = -(count - 1) * m_CellWidth * 0.5f;
        foreach (Transform child in transform)
        {
            if (child.gameObject.activeSelf)
            {
                child.localPosition = new Vector3(x, child.localPosition.y, child.localPosition.z);
                x += m_CellWidth;
            }
        }
    }
}
