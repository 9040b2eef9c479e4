/*
 * Hands out pooled move handles to players who trigger a scene move behaviour and takes them back
 * when they finish. DoOperation builds a key from the player's role ID and asks GetHandle for a
 * handle. GetHandle reuses the one already recorded under that key, or else takes one from the
 * lazily built pool. The handle's finish callback passes the same key to ReCryleHandle, which
 * drops it from the in-use map and pushes it back onto the pool. ObjectPool is a generic stack
 * that runs its reset callback on an object when it hands out a stored one, not when the object is
 * stored.
 */
using UnityEngine;
using System.Collections;
using LoveDance.Client.Common;
using System.Collections.Generic;
public class SceneMoveItem : MonoBehaviour , ISceneItemOperation {

    /// <summary> 着陆点对象 起始点对象 </summary>
    [SerializeField]
    private GameObject m_LandPoint;

    [SerializeField]
    private Transform m_InstanceParent;// 对象池中对象的实例化位置


    [SerializeField]
    private SceneMoveHandle m_Prefab;//预设

    private Dictionary<string, SceneMoveHandle> m_UsingHandle;


    /// <summary>
    /// Created on the first read of HandlePool, so the pool always exists after that access.
    /// </summary>
    private ObjectPool<SceneMoveHandle> m_HandlePool;// 对象池
    /// <summary> MovehHandle对象池 </summary>
    private ObjectPool<SceneMoveHandle> HandlePool
    {
        get
        {
            if (m_HandlePool == null)
            {
                // The factory returns null when there is no prefab or the instance lacks a
                // transform, and callers must handle a null handle. Each new instance sits under
                // m_InstanceParent at zero local position with identity rotation and gets this
                // item's landing point.
                m_HandlePool = new ObjectPool<SceneMoveHandle>(() =>
                {
                    // 创建一个SceneMoveHandle容器 初始化其相关属性
                    SceneMoveHandle handle = null;
                    if (m_Prefab == null)
                    {
                        return handle;
                    }
                    handle = GameObject.Instantiate(m_Prefab)as SceneMoveHandle;
                    if (handle == null || handle.gameObject == null)
                    {
                        Debug.LogError("SceneMoveItem.HandlePool.get Instantiate handle fail");
                        return handle;
                    }
                    Transform traneform = handle.cachedTransform;
                    if (traneform == null)
                    {
                        GameObject.Destroy(handle.gameObject);
                        handle = null;
                        Debug.LogError("SceneMoveItem.HandlePool.get trans can not be null");
                        return handle;
                    }

                    traneform.parent = m_InstanceParent;

                    traneform.localPosition = Vector3.zero;
                    traneform.localRotation = Quaternion.identity;
                    handle.m_LandPoint = m_LandPoint;
                    return handle;
                }, 
                (handle)=>
                 {
                     if (handle != null)
                     {
                         handle.Reset();
                     }
                 });
            }

            return m_HandlePool;
        }
    }
    // 启动场景行为 OK
    public void DoOperation(LoveDance.Client.Logic.Amusement.SceneBehaviourParam param)
    {
        if (param == null)
        {
            return;
        }
        PlayerBase player = param.m_Player;
        if (player == null || player.RoleAttr == null)
        {
            return;
        }
        // Each player gets one key, for example role ID 42 gives "player:42", so a repeat trigger
        // by the same player reuses its handle instead of taking a second one.
        string key = "player:" +player.RoleAttr.RoleID;
        SceneMoveHandle handle = GetHandle(key);
        if (handle == null)
        {
            return;
        }
        handle.m_Player = player;
        // The callback captures the key, so recycling finds the right map entry even if the
        // handle's player field changes later.
        handle.m_OnFinishCb = () =>
        {
            // 完成动作后回收对象
            ReCryleHandle(key);
        };
        handle.Execute();
    }
    //停止场景行为
    public void OnStopOperation(LoveDance.Client.Logic.Amusement.SceneBehaviourParam param)
    { 
    }

    private SceneMoveHandle GetHandle(string key)
    {
        SceneMoveHandle handle = FindHandle(key);
        if (handle == null)
        {
            handle = HandlePool.Occupy();
            if (m_UsingHandle == null)
            {
                m_UsingHandle = new Dictionary<string, SceneMoveHandle>();
            }
            // If the pool returned null, null is recorded here. FindHandle then returns null, so
            // the next call occupies again and overwrites the entry.
            m_UsingHandle[key] = handle;
        }
        return handle;

    }

    private SceneMoveHandle FindHandle(string key)
    {
        return m_UsingHandle != null && m_UsingHandle.ContainsKey(key) ? m_UsingHandle[key] : null;
    }

    private void ReCryleHandle(string key)
    {
        SceneMoveHandle handle = null;
        // An unknown key leaves handle null and nothing is stored, so a second finish callback for
        // the same key is harmless.
        if (m_UsingHandle != null && m_UsingHandle.ContainsKey(key))
        {
            handle = m_UsingHandle[key];
            m_UsingHandle.Remove(key);
        }

        if (handle != null && HandlePool != null)
        {
            HandlePool.Store(handle);
        }
    }
}

public class ObjectPool<T> where T : class
{

    private Callback<T> m_Reset;
    private CallbackReturn<T> m_New;
    /// <summary>
    /// Stored objects come back last in, first out.
    /// </summary>
    private Stack<T> m_PoolStack;

    public ObjectPool(CallbackReturn<T> mNew, Callback<T> mReset)
    {
        m_New = mNew;
        m_Reset = mReset;
        m_PoolStack = new Stack<T>();
    }

    public T Occupy()
    {
        T obj = null;
        // With an empty stack and no factory, the result is null.
        if (m_PoolStack.Count == 0)
        {
            if (m_New != null)
            {
                obj = m_New();
            }
        }
        else
        {
            obj = m_PoolStack.Pop();
            if (m_Reset != null)
            {
                m_Reset(obj);
            }
        }
        return obj;
    }

    public void Store(T t)
    {
        // No null or duplicate check is made; the same object pushed twice can be handed out
        // twice.
        m_PoolStack.Push(t);
    }

    public void Clear()
    {
        // Drops the stored references only; it does not destroy the objects.
        m_PoolStack.Clear();
    }
		
}
