/*
 * Keeps a reusable pool of picture-spot items under a grid and numbers them for a given spot
 * count. InitPicSpotList resets the in-use counter and hides every pooled item. It then takes
 * items from the pool in order, instantiating the prefab only when the pool runs out. CheckSpot
 * afterwards selects one spot by its index. Items are not destroyed once added to the list, so the
 * pool only grows.
 */
using System.Collections.Generic;
using UnityEngine;

public class LanternPictureSpotList : MonoBehaviour
{
    [SerializeField]
    UISimpleGrid m_SimpleGrid;
    [SerializeField]
    GameObject m_GoSpotPrebfab;

    /// <summary>
    /// Number of pooled items handed out since the last reset; items at positions at or above it
    /// are spare.
    /// </summary>
    int                         m_nOccupyCount = 0;
    List<LanternPictureSpotItem> m_ListSpots    = new List<LanternPictureSpotItem>();

    public void InitPicSpotList(int spotCount)
	{
        // Resetting the counter first makes HideSpot start at 0, so every pooled item is hidden
        // before the refill.
        RecycleOccupySpot();
        HideSpot();

        // Counts down, so pool slot 0 gets the highest index: with spotCount 3, slots 0, 1 and 2
        // receive indices 2, 1 and 0.
        for (int i = spotCount - 1; i >= 0; i--)
		{
            LanternPictureSpotItem spotItem = OccupySpotItem();
            if(spotItem != null)
            spotItem.SetPicSpotIndex(i);
		}
	}

    public void CheckSpot(int index)
	{
        int nCount = m_ListSpots.Count;
        for (int i = 0; i < nCount; i++)
		{
            LanternPictureSpotItem spotItem = m_ListSpots[i];
            if (spotItem != null)
            {
                // Stops at the first match; if no item carries the index, nothing is checked.
                if (index == spotItem.PicSpotIndex)
                {
                    spotItem.PicSpotRadio.CheckedInstantly = true;
                    break;
                }
            }
            else
            {
                Debug.LogError("LanternPictureSpotList CheckSpot failed.LanternPictureSpotItem can not be null");
            }
        }
	}

    void HideSpot()
	{
        int nCount = m_ListSpots.Count;
        for (int i = m_nOccupyCount; i < nCount; i++)
		{
            m_ListSpots[i].gameObject.SetActive(false);
		}
	}

    void RecycleOccupySpot()
	{
        m_nOccupyCount = 0;
	}

    LanternPictureSpotItem OccupySpotItem()
	{
        LanternPictureSpotItem spotItem = null;
        if (m_nOccupyCount < m_ListSpots.Count)
		{
            spotItem = m_ListSpots[m_nOccupyCount];
            spotItem.gameObject.SetActive(true);
            // The radio root is detached while the check is cleared and then set back to this
            // transform, so the reused spot rejoins this list's group unchecked.
            spotItem.PicSpotRadio.radioButtonRoot = null;
            spotItem.PicSpotRadio.CheckedInstantly = false;
            spotItem.PicSpotRadio.radioButtonRoot = transform;

            m_nOccupyCount++;
		}
        else
		{
            GameObject goSpot = (GameObject)Instantiate(m_GoSpotPrebfab,
                  m_GoSpotPrebfab.transform.position,
                  m_GoSpotPrebfab.transform.rotation);
            if (goSpot != null)
			{
                spotItem = goSpot.GetComponent<LanternPictureSpotItem>();
                if (spotItem != null)
				{
                    m_SimpleGrid.AddItemToGrid(goSpot);
                    spotItem.PicSpotRadio.radioButtonRoot = null;
                    spotItem.PicSpotRadio.CheckedInstantly = false;
                    spotItem.PicSpotRadio.radioButtonRoot = transform;
                    spotItem.transform.localRotation = Quaternion.identity;
                    m_ListSpots.Add(spotItem);
                    m_nOccupyCount++;

                    GlobalFunc.SetFont(spotItem.gameObject);
                }
                else
				{
                    // A prefab instance without LanternPictureSpotItem is destroyed and null is
                    // returned, which InitPicSpotList skips.
                    Destroy(goSpot);
				}
			}
		}
        return spotItem;
	}
}
