using UnityEngine;

/// <summary>
/// What a ranking type shows in the detail panel: its column title row, its row prefab, the row
/// offset and the rows of one page.
/// </summary>
public class DetailPrefabGroup
{
    public byte TypeId;
    public GameObject ColTitlePrefab;
    public GameObject ItemPrefab;
    public float ItemOffset;
    public byte PageSize;
}
