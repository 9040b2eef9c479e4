/*
 * Fills a grid with pooled player items from a rank list and scrolls them upward every frame as an
 * endless ticker. OnInitData takes up to twice m_ShowNum items from the cache and fills them from
 * the head of the list. Update moves every occupied item, and after each full cell height it moves
 * the top item to the bottom and loads it with a later entry, wrapping around the list. Scrolling
 * runs only after OnInitData has finished and only while the list holds more than m_ShowNum
 * entries.
 */
using System.Collections.Generic;
using UnityEngine;
using LoveDance.Client.Common;
using LoveDance.Client.Network.LuckyToFlip;

public class LuckyToFlip_PlayerList : MonoBehaviour
{
  [SerializeField]
  GameObject m_Prefab;
  [SerializeField]
  UISimpleGrid m_SimpleGrid;
  [SerializeField]
  Vector3 m_Offset = Vector3.zero;
  [SerializeField]
  float m_Speed = 10.0F;
  [SerializeField]
  int m_ShowNum;

  DragpanelItemCache<LuckyToFlip_PlayerItem> m_ItemCache;
  List<LuckyToFlipPlayerInfo> m_RankList;

  bool m_CanMove = false;

  int m_OccupyCount;
  float m_MoveDistance;
  int m_NextInsIdx;

  public void OnInitData(List<LuckyToFlipPlayerInfo> rankList)
  {
    // Movement is stopped while the cache is reset and refilled, so Update never sees a half-built
    // list.
    m_CanMove = false;
    if (m_ItemCache == null)
    {
      m_ItemCache = new DragpanelItemCache<LuckyToFlip_PlayerItem>(m_Prefab, m_SimpleGrid, m_Offset);
    }
    else
    {
      m_ItemCache.ResetCache();
    }
    if (rankList != null)
    {
      LuckyToFlip_PlayerItem item = null;
      LuckyToFlipPlayerInfo info = null;
      // Twice the visible count leaves a buffer below the view. For example, m_ShowNum 3 with 10
      // entries fills 6 items, and m_NextInsIdx starts at 6.
      m_OccupyCount = Mathf.Min(2 * m_ShowNum, rankList.Count);
      m_NextInsIdx = m_OccupyCount;
      for (int i = 0; i < m_OccupyCount; ++i)
      {
        item = m_ItemCache.OccupyItem();
        info = rankList[i];
        if (item != null &&
          info != null)
        {
          item.OnCreate(info.m_strPlayerName, info.m_TypeId, info.m_Num);
        }
      }
    }
    m_RankList = rankList;
    m_CanMove = true;
  }

  void Start()
  {
  }

	void Update()
  {
    if (m_CanMove &&
      m_RankList != null &&
      m_RankList.Count > m_ShowNum)
    {
      LuckyToFlip_PlayerItem item = null;
      float delta = Time.deltaTime * m_Speed;
      m_MoveDistance += delta;

      for (int i = 0; i < m_OccupyCount; ++i)
      {
        item = m_ItemCache.ItemList[i];
        item.transform.localPosition += Vector3.up * delta;
      }

      // Recycling waits until the items have moved one full cell. The distance is then set back to
      // 0.
      bool isMoveOver = m_MoveDistance >= m_SimpleGrid.CellHeight;
      if (isMoveOver &&
        m_ItemCache.ItemList.Count > 0)
      {
        item = m_ItemCache.ItemList[0];
        m_ItemCache.ItemList.RemoveAt(0);
        // Moving down one cell per occupied item puts the top item just below the last one. For
        // example, 6 items with a cell height of 40 move it down by 240.
        item.transform.localPosition -= m_SimpleGrid.CellHeight * m_OccupyCount * Vector3.up;
        m_ItemCache.ItemList.Add(item);

        m_NextInsIdx++;
        // The index wraps to the start of the list, so the ticker loops for as long as the list is
        // longer than m_ShowNum.
        m_NextInsIdx %= m_RankList.Count;
        LuckyToFlipPlayerInfo info = m_RankList[m_NextInsIdx];
        item.OnCreate(info.m_strPlayerName, info.m_TypeId, info.m_Num);
        m_MoveDistance = 0.0F;
      }
    }
	}
}
