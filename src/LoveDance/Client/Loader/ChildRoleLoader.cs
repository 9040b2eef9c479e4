/*
 * Loads one child clothing part by instantiating its prefab from Resources/ChildCloth, named by
 * the part file's name without extension. It then records the particle start sizes and, except for
 * the right-hand part, each direct child with its StringHolder. Load runs at most once per loader:
 * on the first step of LoadBodySync or a frame after LoadBodyAsync. It does nothing after Release,
 * which destroys the instance and clears the lists, so a released loader cannot load again.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using LoveDance.Client.Common;
using LoveDance.Client.Data.Setting;
using UnityEngine;

namespace LoveDance.Client.Loader
{
    /// <summary>
    /// 孩子一个身体部件的加载器。部件文件(.clh)在Material目录下，部件的物体从Resources/ChildCloth下取：
    /// 部件的子物体是挂到身体上的部件，各带一个StringHolder写着它的骨骼名；右手部件整个作为附加物体挂到各骨骼上。
    /// 本地没有而又开着下载时要从网络下载。Release后部件的物体都销毁。
    /// </summary>
    public class ChildRoleLoader
    {
        private string m_ResName = null;
        private ChildItemType m_ItemType = ChildItemType.ItemType_None;

        private GameObject m_PartObject = null;
        private List<GameObject> m_MainObjects = new List<GameObject>();
        /// <summary>
        /// Holds the StringHolder of each part, or null when a part has none, at the same index as
        /// m_MainObjects.
        /// </summary>
        private List<object> m_BoneNames = new List<object>();
        private Dictionary<ParticleSystem, float> m_ClothParticleEffect = new Dictionary<ParticleSystem, float>();

        private bool m_Loaded = false;
        private bool m_Released = false;

        public static ChildRoleLoader GetChildBodyLoader(string strFileName, ChildItemType childType)
        {
            return new ChildRoleLoader(strFileName, childType);
        }

        private ChildRoleLoader(string strFileName, ChildItemType childType)
        {
            m_ResName = strFileName;
            m_ItemType = childType;
        }

        public ChildItemType ChildItemType
        {
            get { return m_ItemType; }
        }

        public string ResuceName
        {
            get { return m_ResName; }
        }

        /// <summary>
        /// 本地两个目录都没有部件文件，并且开着资源下载
        /// </summary>
        public bool IsNetLoad
        {
            get
            {
                // Only reports where the file is; Load in this class reads from Resources only.
                return SystemSetting.IsWWWDownLoadOpen &&
                    !File.Exists(CommonValue.MaterialDir + m_ResName) &&
                    !File.Exists(CommonValue.InMaterialDir + m_ResName);
            }
        }

        /// <summary>
        /// 挂到身体上的部件
        /// </summary>
        public List<GameObject> GetMainGameObject
        {
            get { return m_MainObjects; }
        }

        /// <summary>
        /// 每个部件的骨骼名(StringHolder)，与GetMainGameObject一一对应
        /// </summary>
        public List<object> GetBoneNames
        {
            get { return m_BoneNames; }
        }

        /// <summary>
        /// 右手部件：两只手和头饰的物体都在它下面
        /// </summary>
        public GameObject GetExtraGameObject
        {
            get { return m_ItemType == ChildItemType.ItemType_RightHand ? m_PartObject : null; }
        }

        /// <summary>
        /// 部件上的粒子特效和它们原来的大小
        /// </summary>
        public Dictionary<ParticleSystem, float> GetClothParticleEffect
        {
            get { return m_ClothParticleEffect; }
        }

        public IEnumerator LoadBodySync()
        {
            Load();
            yield break;
        }

        /// <summary>
        /// 下载部件，完成后回调(加载器, 是否成功)；回调前已Release的不再回调
        /// </summary>
        public void LoadBodyAsync(Callback<ChildRoleLoader, bool> callback)
        {
            MainCoroutine.mainCoroutine.StartCoroutine(LoadBodyAsyncImp(callback));
        }

        private IEnumerator LoadBodyAsyncImp(Callback<ChildRoleLoader, bool> callback)
        {
            // Waits one frame, so the caller's code after LoadBodyAsync runs before the load and
            // the callback.
            yield return null;

            if (m_Released)
            {
                yield break;
            }

            Load();
            if (callback != null)
            {
                // Success means the prefab was found and instantiated; a missing prefab reports
                // false.
                callback(this, m_PartObject != null);
            }
        }

        private void Load()
        {
            if (m_Loaded || m_Released)
            {
                return;
            }
            // Set before the lookup, so a missing prefab is not looked up again on a second call.
            m_Loaded = true;

            // Example: "Skirt01.clh" loads "ChildCloth/Skirt01".
            GameObject source = Resources.Load("ChildCloth/" + Path.GetFileNameWithoutExtension(m_ResName)) as GameObject;
            if (source == null)
            {
                return;
            }

            m_PartObject = (GameObject)Object.Instantiate(source);
            // Instantiate appends (Clone) to the name; copying the source name keeps the prefab's
            // name.
            m_PartObject.name = source.name;

            ParticleSystem[] particles = m_PartObject.GetComponentsInChildren<ParticleSystem>(true);
            for (int i = 0; i < particles.Length; i++)
            {
                // Records each start size as the instance has it on creation, inactive systems
                // included.
                m_ClothParticleEffect[particles[i]] = particles[i].startSize;
            }

            if (m_ItemType == ChildItemType.ItemType_RightHand)
            {
                // The right-hand part stays whole and is handed out by GetExtraGameObject, so the
                // main and bone lists stay empty.
                return;
            }

            Transform partTrans = m_PartObject.transform;
            for (int i = 0; i < partTrans.childCount; i++)
            {
                GameObject part = partTrans.GetChild(i).gameObject;
                m_MainObjects.Add(part);
                m_BoneNames.Add(part.GetComponent<StringHolder>());
            }
        }

        public void Release()
        {
            m_Released = true;

            for (int i = 0; i < m_MainObjects.Count; i++)
            {
                if (m_MainObjects[i] != null)
                {
                    // A part already destroyed elsewhere compares equal to null in Unity and is
                    // skipped.
                    Object.Destroy(m_MainObjects[i]);
                }
            }
            m_MainObjects.Clear();
            m_BoneNames.Clear();
            m_ClothParticleEffect.Clear();

            if (m_PartObject != null)
            {
                // Destroying the instance also takes any children still under it.
                Object.Destroy(m_PartObject);
                m_PartObject = null;
            }
        }
    }
}
