/*
 * Displays a row of stars, each a pair of a fill sprite and an empty sprite. SetStarNum shows the
 * fill sprite on the first stars and the empty sprite on the rest. Because the class runs in edit
 * mode, OnValidate builds a child object for each level that has none yet. The RemoveExtra context
 * menu deletes surplus children. Both then ask the UIGrid to reposition, but only once Start has
 * cached the grid.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(UIGrid))]
public class UIStarLevel : MonoBehaviour
{
    [System.Serializable]
    public class StarLevel
    {
        [SerializeField]
        private UISprite m_FillSpr;

        [SerializeField]
        private UISprite m_EmptySpr;

        public UISprite FillSpr { get { return m_FillSpr; } }

        /// <summary>
        /// Creates the two sprite objects as siblings under parent. SetParent with false keeps
        /// their local transforms as created.
        /// </summary>
        public void CreateInstance(Transform parent, UIAtlas atalas, string fillSpr, string emptySpr)
        {
            GameObject fillObj = new GameObject("fillSpr");
            GameObject emptyObj = new GameObject("emptySpr");

            m_FillSpr = fillObj.AddComponent<UISprite>();
            m_EmptySpr = emptyObj.AddComponent<UISprite>();

            m_FillSpr.atlas = atalas;
            m_EmptySpr.atlas = atalas;

            m_FillSpr.spriteName = fillSpr;
            m_EmptySpr.spriteName = emptySpr;

            fillObj.transform.SetParent(parent, false);
            emptyObj.transform.SetParent(parent, false);
            fillObj.gameObject.layer = 31;
            emptyObj.gameObject.layer = 31;
        }

        /// <summary>
        /// With both sprites set, exactly one of the pair is visible: true shows fill and hides
        /// empty, false does the reverse.
        /// </summary>
        public void SetActive(bool active)
        {
            UIUtils.SetActive<UISprite>(m_FillSpr, active);
            UIUtils.SetActive<UISprite>(m_EmptySpr, !active);
        }
    }

    [SerializeField]
    private UIAtlas m_Atalas;
    [SerializeField]
    private string m_FillName;
    [SerializeField]
    private string m_EmptyName;
    [SerializeField]
    private StarLevel[] m_Levels;

    private UIGrid m_Grid;

    /// <summary>
    /// This is the number of star slots, not the number currently lit.
    /// </summary>
    public int Level { get { return m_Levels.Length; } }

    void Start()
    {
        m_Grid = GetComponent<UIGrid>();
    }

    public void SetStarNum(uint num)
    {
        for (int index = 0; index < m_Levels.Length; index ++)
        {
            // For example, num 3 with 5 levels lights indices 0 to 2 and shows empty sprites on 3
            // and 4.
            m_Levels[index].SetActive(index < num);
        }
    }

    public void SetStarNum(uint num, bool isActive)
    {
        for (int index = 0; index < m_Levels.Length; index++)
        {
            // With isActive false, every star shows its empty sprite, including those below num.
            m_Levels[index].SetActive(index < num ? isActive : false);
        }
    }

    [ContextMenu("RemoveExtra")]
    void RemoveExtra()
    {
        while (transform.childCount > m_Levels.Length)
        {
            // Always removes the child at index Length, so children 0 to Length-1 stay. For
            // example, 7 children with 5 levels removes index 5 twice.
            DestroyImmediate(transform.GetChild(m_Levels.Length).gameObject);
        }

        if (m_Grid != null)
            m_Grid.repositionNow = true;
    }

    void OnValidate()
    {
        if (transform.childCount < m_Levels.Length)
        {
            GameObject go = null;
            // Starts at the current child count, so only the missing levels get objects. It
            // assumes the existing children are the first levels in order. For example, 2 children
            // and 5 levels creates "2", "3" and "4".
            for (int index = transform.childCount; index < m_Levels.Length; index++)
            {
                go = new GameObject(index.ToString());
                go.layer = 31;
                go.transform.localPosition = Vector3.zero;
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;
                // Local values are set before parenting, and worldPositionStays false keeps them
                // as the child's local transform.
                go.transform.SetParent(transform, false);
                m_Levels[index].CreateInstance(go.transform, m_Atalas, m_FillName, m_EmptyName);
            }
        }

        if (m_Grid != null)
            m_Grid.repositionNow = true;
    }
}
