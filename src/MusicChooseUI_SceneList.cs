/*
 * Fills a grid with one scene entry per scene in the static scene table. It scrolls the draggable
 * panel so a chosen scene lines up with a dock marker, and shows different arrows for the first,
 * last or a middle scene. SelectScene may be called before Start has built the entries; the id is
 * then kept and applied at the end of Start. mDockSceneID remembers the scene already docked, so
 * selecting it again does not move the panel until RevertSceneList clears the value.
 * ResetSceneList and ReleaseSceneList start and release the icon loading of every entry at once.
 */
using UnityEngine;
using System.Collections.Generic;
using LoveDance.Client.Data;
using LoveDance.Client.Data.Scene;
/*
<summary>
/// 场景选择及List自动居中
/// </summary>*/
public class MusicChooseUI_SceneList : MonoBehaviour
{
	[SerializeField]
	private UIDraggablePanel m_ParentPanel;
	[SerializeField]
	private UISimpleGrid m_Grid;
	[SerializeField]
	private Transform m_Dock;
    [SerializeField]
    private GameObject m_ElemPreb;

    [SerializeField]
    private UISprite m_LeftArrow;

    [SerializeField]
    private UISprite m_RightArrow;

    [SerializeField]
    private GameObject m_BothArrow;

	/// <summary>
	/// mStart turns true at the end of Start. mIgnore marks that a scene was selected before then,
	/// and mStartSceneID holds that scene.
	/// </summary>
	bool mStart = false;
	bool mIgnore = false;
	int mStartSceneID = 0;

	private int mDockSceneID = 0;

    /// <summary>
    /// Scene ids of the first and last grid items, filled by SetScene after the grid is built. Both
    /// stay 0 if the grid is empty.
    /// </summary>
    private int mFirstScene=0;
    private int mLastScene = 0;


    /// <summary>
    /// Reads only the first and last grid entries; with a single entry, both ids refer to the same
    /// scene.
    /// </summary>
    void SetScene()
    {
        List<GameObject> SceneItemList= m_Grid.GridItems;
        if (SceneItemList.Count > 0)
        {
            int index = 0;
            if (SceneItemList[index] != null)
            {
                MusicChooseUI_SceneItem SceneItem = SceneItemList[index].GetComponent<MusicChooseUI_SceneItem>();
                if (SceneItem != null)
                {
                    mFirstScene = SceneItem.SceneID;
                }
            }

            index = SceneItemList.Count - 1;
            if (SceneItemList[index] != null)
            {
                MusicChooseUI_SceneItem SceneItem = SceneItemList[index].GetComponent<MusicChooseUI_SceneItem>();
                if (SceneItem != null)
                {
                    mLastScene = SceneItem.SceneID;
                }
            }
        }
    }

    /// <summary>
    /// The first-scene test is checked before the last-scene test, so a list with one scene shows
    /// only the right arrow. Any id that is neither first nor last shows the combined arrow object.
    /// </summary>
    public void CheckScene(int sceneid)
    {
        if (sceneid==mFirstScene)
        {
            m_BothArrow.SetActive(false);
            m_LeftArrow.gameObject.SetActive(false);
            m_RightArrow.gameObject.SetActive(true);
        }
        else if(sceneid==mLastScene)
        {
            m_BothArrow.SetActive(false);
            m_LeftArrow.gameObject.SetActive(true);
            m_RightArrow.gameObject.SetActive(false);
        }
        else
        {
            m_BothArrow.SetActive(true);
            m_LeftArrow.gameObject.SetActive(false);
            m_RightArrow.gameObject.SetActive(false);
        }
    }

	public void RevertSceneList()
	{
		mDockSceneID = 0;
	}

    public void ResetSceneList()
    {
        List<GameObject> SceneItemList = m_Grid.GridItems;
        for (int i = 0; i < SceneItemList.Count; ++i)
		{
            MusicChooseUI_SceneItem SceneItem = SceneItemList[i].GetComponent<MusicChooseUI_SceneItem>();
			if (SceneItem != null)
			{
                SceneItem.ResetScene();
			}
		}
    }
    public void ReleaseSceneList()
    {
        List<GameObject> SceneItemList = m_Grid.GridItems;
        for (int i = 0; i < SceneItemList.Count; ++i)
        {
            MusicChooseUI_SceneItem SceneItem = SceneItemList[i].GetComponent<MusicChooseUI_SceneItem>();
            if (SceneItem != null)
            {
                SceneItem.ReleasScene();
            }
        }
    }

    /// <summary>
    /// Searches this object's child transforms rather than m_Grid.GridItems. The offset is taken in
    /// the panel's local space: for example, an item at y=-120 and a dock at y=0 give a move of
    /// (0,120,0). RestrictWithinBounds then keeps the content inside the panel's bounds. If no
    /// child matches, mDockSceneID stays unchanged.
    /// </summary>
    void MoveToScene(int sceneID)
    {
        if (mDockSceneID != sceneID)
        {
            foreach (Transform item in transform)
            {
                MusicChooseUI_SceneItem SceneItem = item.GetComponent<MusicChooseUI_SceneItem>();
                if (SceneItem != null)
                {
                    if (SceneItem.SceneID == sceneID)
                    {
                        Vector3 fromPos = m_ParentPanel.cachedTransform.InverseTransformPoint(item.position);
                        Vector3 ToPos = m_ParentPanel.cachedTransform.InverseTransformPoint(m_Dock.position);

                        Vector3 move = ToPos - fromPos;
                        m_ParentPanel.MoveRelative(move, false);
                        m_ParentPanel.RestrictWithinBounds(true);
                        mDockSceneID = sceneID;
                        break;
                    }
                }
            }
        }
    }

	/// <summary>
	/// Builds one element per scene of the table, then scrolls to a scene asked for before.
	/// </summary>
	void Start()
	{
		foreach (CSceneInfo sceneInfo in StaticData.SceneDataMgr.SceneList)
		{
			GameObject item = (GameObject)Instantiate(m_ElemPreb);
			item.GetComponent<MusicChooseUI_SceneItem>().InitScene(sceneInfo);
			m_Grid.AddItemToGrid(item);
		}
		// SetScene must follow the loop because it reads the filled grid. mStart is set before the
		// deferred move is applied.
		SetScene();
		mStart = true;
		if (mIgnore)
		{
			MoveToScene(mStartSceneID);
		}
	}

	public void SelectScene(int sceneID)
	{
		if (mStart == true)
		{
			MoveToScene(sceneID);
		}
		else
		{
			mIgnore = true;
			mStartSceneID = sceneID;
		}
	}


	/// <summary>
	/// Removes any SpringPanel component left on the scroll panel when this list is disabled.
	/// </summary>
	void OnDisable()
	{
        SpringPanel sp = m_ParentPanel.gameObject.GetComponent<SpringPanel>();
		if (sp != null)
		{
			Destroy(sp);
		}
	}

}
