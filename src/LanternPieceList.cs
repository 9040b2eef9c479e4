/*
 * Builds the scrollable list of piece items from LanternData.m_ListPiece, reusing pooled items and
 * instantiating the prefab only when the pool is short. InitPieceList resets the in-use counter
 * and clears and hides every pooled item. It then fills one item per piece in order and checks the
 * first. ClearAllItem runs the same reset without refilling.
 */
using System.Collections.Generic;
using UnityEngine;

using LoveDance.Client.Logic.Lantern;

public class LanternPieceList : MonoBehaviour
{
    [SerializeField]
    LanternPiece        m_LanternPiece;
    [SerializeField]
    UIDraggablePanel    m_DragPanel;
    [SerializeField]
    UISimpleGrid        m_SimpleGrid;
    [SerializeField]
    GameObject          m_GoPiecePrefab;

    /// <summary>
    /// Count of pooled items in use since the last reset; items from this position on are spare.
    /// </summary>
    int                         m_nOccupyCount = 0;
    List<LanternPieceItem>      m_ListPieces   = new List<LanternPieceItem>();

    public void InitPieceList()
	{
        RecycleOccupyItem();
        HideAllItem();

        int nCount = LanternData.m_ListPiece.Count;
        for (int i = 0; i < nCount; i++)
		{
            LanternPieceItem pieceItem = OccupyItem();
            if (pieceItem != null)
			{
                pieceItem.InitGiftItem(LanternData.m_ListPiece[i], m_LanternPiece);
                // Only the first entry is checked, so with three pieces item 0 starts selected and
                // items 1 and 2 start unchecked.
                if (i == 0)
                    pieceItem.PieceCheckBox.CheckedInstantly = true;
			}
		}
        // Runs after every item is placed, so the reset sees the final content.
        m_DragPanel.ResetPosition();
    }

    public void ClearAllItem()
	{
        RecycleOccupyItem();
        HideAllItem();
	}

    void RecycleOccupyItem()
	{
        m_nOccupyCount = 0;
	}

    void HideAllItem()
	{
        int nCount = m_ListPieces.Count;
        // After a reset this covers every pooled item. Each is detached from the radio group while
        // unchecked, rejoined under this transform, has its icon released, and is hidden.
        for (int i = m_nOccupyCount; i < nCount; i++)
		{
            m_ListPieces[i].PieceCheckBox.radioButtonRoot = null;
            m_ListPieces[i].PieceCheckBox.CheckedInstantly = false;
            m_ListPieces[i].PieceCheckBox.radioButtonRoot = transform;

            m_ListPieces[i].ClearPieceItem();

            m_ListPieces[i].gameObject.SetActive(false);
            
		}
	}

    LanternPieceItem OccupyItem()
	{
        LanternPieceItem pieceItem = null;

        if (m_nOccupyCount < m_ListPieces.Count)
		{
            pieceItem = m_ListPieces[m_nOccupyCount];
            // Same detach, uncheck and rejoin order as in HideAllItem, so a reused item starts
            // unchecked in this list's group.
            pieceItem.PieceCheckBox.radioButtonRoot = null;
            pieceItem.PieceCheckBox.CheckedInstantly = false;
            pieceItem.PieceCheckBox.radioButtonRoot = transform;

            pieceItem.gameObject.SetActive(true);
            m_nOccupyCount++;
		}
        else
		{
            GameObject goItem = (GameObject)Instantiate(m_GoPiecePrefab,
                  m_GoPiecePrefab.transform.position,
                  m_GoPiecePrefab.transform.rotation);
            if (goItem != null)
			{
                pieceItem = goItem.GetComponent<LanternPieceItem>();
                if (pieceItem != null)
				{
                    m_SimpleGrid.AddItemToGrid(goItem);
                    pieceItem.PieceCheckBox.radioButtonRoot = null;
                    pieceItem.PieceCheckBox.CheckedInstantly = false;
                    pieceItem.PieceCheckBox.radioButtonRoot = transform;

                    m_ListPieces.Add(pieceItem);
                    m_nOccupyCount++;

                    GlobalFunc.SetFont(pieceItem.gameObject);
				}
                else
				{
                    // A prefab instance without LanternPieceItem is destroyed and null is
                    // returned, which InitPieceList skips.
                    Destroy(goItem);
				}
			}
		}
        return pieceItem;
	}
}
