/*
 * Describes one usable amusement device in the scene and registers it with the current
 * CSceneBehaviour. Awake registers it when a scene is already current, and Update keeps retrying
 * until one is. Awake also collects the ISceneItemOperation components on the same object and
 * hides m_ShowObj. Center and TransCoupleEffect fall back to the item's own transform when not
 * assigned.
 */
using LoveDance.Client.Common;
using UnityEngine;
using System.Collections.Generic;

public class SceneItem : MonoBehaviour, ISceneItem
{
    [SerializeField]
    AmusementDevice m_DeviceID;
    [SerializeField]
    int m_ItemIndex;
    [SerializeField]
    bool m_NeedSync;
    [SerializeField]
    float m_Distance;
    [SerializeField]
    Vector3 m_CameraRotate=Vector3.zero;
    [SerializeField]
    Transform m_Center;
    [SerializeField]
    Transform m_TransCoupleEffect;
    [SerializeField]
    bool m_HideTitle;
    [SerializeField]
    GameObject m_ShowObj;

    BehaviourOperation m_Behaviour;

	private bool m_IsRegister = false;

    private byte m_InviteType;
    public byte DeviceID
    {
        get { return (byte)m_DeviceID; }
    }

    public AmusementDevice DeviceType
    {
        get { return m_DeviceID; }
    }

    public int ItemIndex
    {
        get { return m_ItemIndex; }
    }

    /// <summary>
    /// Caches the object's own transform into m_Center on first read when none is assigned, so
    /// later reads never return null.
    /// </summary>
    public Transform Center
    {
        get
        {
            if (m_Center == null)
                m_Center = this.gameObject.transform;
            return m_Center;
        }
    }

    public Transform TransCoupleEffect
    {
        get
        {
            if (m_TransCoupleEffect == null)
                m_TransCoupleEffect = this.gameObject.transform;
            return m_TransCoupleEffect;
        }
    }

    public float Distance
    {
        get { return m_Distance; }
    }

    public Vector3 CameraRotate
    {
        get { return m_CameraRotate; }
    }

    public IBehaviourOperation SceneBehaviour
    {
        get { return m_Behaviour; }
    }

    ISceneItemOperation[] m_SceneItemOperations;
    public ISceneItemOperation[] Operations
    {
        get { return m_SceneItemOperations; }
    }

    public byte InviteType
    {
        get { return m_InviteType; }
        set { m_InviteType = value; }
    }

    public Transform Trans
    {
        get { return transform; }
    }

    public GameObject Go
    {
        get { return gameObject; }
    }

    public GameObject ShowObj
    {
        get { return m_ShowObj; }
    }

    /// <summary> 是否为运输设备 </summary>
    public bool IsTransport
    {
        get 
        {
            // Only these two device values count as transport; every other AmusementDevice returns
            // false.
            return m_DeviceID == AmusementDevice.QianShuiTing || m_DeviceID == AmusementDevice.XiaoHuoChe;
        }
    }

    /// <summary> 设备使用时是否需要Kinematic设置 </summary>
    public bool NeedKinematic
    {
        get
        {
            return DeviceType == AmusementDevice.MuMa || DeviceType == AmusementDevice.QiuQian || DeviceType == AmusementDevice.XuanZhuanYi || DeviceType == AmusementDevice.DaBaiChui;
        }
    }

    public bool HideTitle { get { return m_HideTitle; } }

    void Awake()
    {
        if (CSceneBehaviour.Current != null)
        {
            CSceneBehaviour.Current.RegisterSceneItem(this);
            m_IsRegister = true;
        }
        // Stays null when the object has no BehaviourOperation, so SceneBehaviour can be null.
        m_Behaviour = gameObject.GetComponent<BehaviourOperation>();

        // Gathers every component on this object that implements ISceneItemOperation, in component
        // order, skipping any that is already in the list.
        List<ISceneItemOperation> lOPs = new List<ISceneItemOperation>();
        MonoBehaviour[] behaviours = this.GetComponents<MonoBehaviour>();
        ISceneItemOperation op = null;

        for (int i= 0, iMax= behaviours.Length; i < iMax; ++i)
        {
            op = behaviours[i] as ISceneItemOperation;
            if (op != null)
            {
                if (lOPs.Contains(op))
                    continue;

                lOPs.Add(op);
            }
        }
        // Becomes null rather than an empty array when no operation is found, so callers of
        // Operations must check for null.
        m_SceneItemOperations = lOPs.Count > 0 ? lOPs.ToArray() : null;

        // m_ShowObj starts hidden whatever its state in the scene.
        UIUtils.SetActive(m_ShowObj, false);
    }

    /// <summary>
    /// Covers items whose Awake ran before a scene became current; m_IsRegister limits this to one
    /// successful registration.
    /// </summary>
    void Update()
    {
        if(!m_IsRegister && CSceneBehaviour.Current != null)
        {
            CSceneBehaviour.Current.RegisterSceneItem(this);
            m_IsRegister = true;
        }
    }


    /// <summary>
    /// Calls RegisterSceneItem again with the new index even when already registered, and does not
    /// set m_IsRegister.
    /// </summary>
    public void SetIndex(int index)
    {
        m_ItemIndex = index;
        if (CSceneBehaviour.Current != null)
        {
            CSceneBehaviour.Current.RegisterSceneItem(this);
        }
    }
}
