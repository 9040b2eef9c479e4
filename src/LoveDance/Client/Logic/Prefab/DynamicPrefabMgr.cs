/*
 * Provides one lazily created host object that survives scene loads, and lazily builds the toast
 * and the function guide as its children. Callers reach both through Instance with no scene setup.
 * Each getter creates its object once and caches it in a field. GuideArrow hands back the same
 * function guide.
 */
using UnityEngine;

namespace LoveDance.Client.Logic.Prefab
{
    /// <summary>
    /// 常驻的动态界面物件（提示等），第一次用到时创建
    /// </summary>
    public class DynamicPrefabMgr : MonoBehaviour
    {
        private static DynamicPrefabMgr s_Instance = null;

        private ToastTips m_ToastTips = null;
        private FunctionGuide m_FunctionGuide = null;

        public static DynamicPrefabMgr Instance
        {
            get
            {
                // Unity's overloaded null check also treats a destroyed component as null, so a
                // destroyed host is rebuilt on the next access.
                if (s_Instance == null)
                {
                    GameObject go = new GameObject("DynamicPrefabMgr");
                    // Kept across scene loads so the cached toast and guide children are not
                    // destroyed along with a scene.
                    DontDestroyOnLoad(go);
                    s_Instance = go.AddComponent<DynamicPrefabMgr>();
                }
                return s_Instance;
            }
        }

        /// <summary>
        /// 提示，从Resources下的UI/ToastTips预设创建
        /// </summary>
        public ToastTips ToastTips
        {
            get
            {
                if (m_ToastTips == null)
                {
                    GameObject source = Resources.Load("UI/ToastTips", typeof(GameObject)) as GameObject;
                    // When the prefab cannot be loaded, an empty object is made instead and the
                    // component is added below, so this getter does not return null.
                    GameObject go = source != null ? (GameObject)Instantiate(source) : new GameObject("ToastTips");
                    // Parenting under the host keeps the toast alive across scene loads as well.
                    go.transform.parent = transform;
                    m_ToastTips = go.GetComponent<ToastTips>();
                    if (m_ToastTips == null)
                    {
                        m_ToastTips = go.AddComponent<ToastTips>();
                    }
                }
                return m_ToastTips;
            }
        }

        /// <summary>
        /// 功能引导，从Resources下的UI/FunctionGuide预设创建
        /// </summary>
        public FunctionGuide FunctionGuide
        {
            get
            {
                if (m_FunctionGuide == null)
                {
                    GameObject source = Resources.Load("UI/FunctionGuide", typeof(GameObject)) as GameObject;
                    GameObject go = (GameObject)Instantiate(source);
                    go.transform.parent = transform;
                    m_FunctionGuide = go.GetComponent<FunctionGuide>();
                }
                return m_FunctionGuide;
            }
        }

        /// <summary>
        /// The guide's arrow: the function guide holds the one arrow or finger there is.
        /// </summary>
        public FunctionGuide GuideArrow
        {
            get { return FunctionGuide; }
        }
    }
}
