/*
 * Maps each pose unlock type to a factory delegate and hands out a fresh unlock-info object per
 * request. The private singleton is built on first access through GetPostUnLockInfo, and its four
 * factories are registered at that moment. GetPostUnLockInstance then calls the matching factory
 * and stamps the requested type on the new object.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
using UnityEngine;

namespace LoveDance.Client.Data.Pose
{
    public class PoseUnLockInfoMgr
    {
        Dictionary<PoseUnlockType, CallbackReturn<PoseUnLockInfoBase>> m_InstanceDic;

        /// <summary>
        /// Lazy singleton with no locking; creation and factory registration happen together in the
        /// getter.
        /// </summary>
        static PoseUnLockInfoMgr m_Instance = null;
        static PoseUnLockInfoMgr Instance
        {
            get
            {
                if (null == m_Instance)
                {
                    m_Instance = new PoseUnLockInfoMgr();
                    m_Instance.RegistPoseUnLockValue();
                }
                return m_Instance;
            }
        }

        public static PoseUnLockInfoBase GetPostUnLockInfo(PoseUnlockType type)
        {
            PoseUnLockInfoMgr mgr = Instance;
            if (null == mgr)
            {
                Debug.LogError("PoseUnLockInfoMgr.GetPostUnLockInfo ");
                return null;
            }
            else
            {
                return mgr.GetPostUnLockInstance(type);
            }
        }

        //根据解锁类型获取解锁信息对象
        PoseUnLockInfoBase GetPostUnLockInstance(PoseUnlockType type)
        {
            if (null != m_InstanceDic && m_InstanceDic.ContainsKey(type))
            {
                CallbackReturn<PoseUnLockInfoBase> callback = m_InstanceDic[type];
                if (null != callback)
                {
                    // Each call produces a new object from the factory, so callers never share
                    // one. UnlockType is set here rather than by the factory.
                    PoseUnLockInfoBase instance = callback();
                    instance.UnlockType = type;
                    return instance;
                }
            }
            // A type with no registered factory yields null.
            return null;
        }
        //注册各解锁类型的创建方法
        void RegistPoseUnLockValue()
        {
            m_InstanceDic = new Dictionary<PoseUnlockType, CallbackReturn<PoseUnLockInfoBase>>();
            AddProductLine(PoseUnlockType.None, PoseUnLockNone.CreateInstance);
            AddProductLine(PoseUnlockType.StarShowLevel, PoseUnLockByModelLevel.CreateInstance);
            AddProductLine(PoseUnlockType.Item, PoseUnlockByItem.CreateInstance);
            AddProductLine(PoseUnlockType.ChildLevel, PoseUnLockByChildLevel.CreateInstance);
        }

        void AddProductLine(PoseUnlockType type, CallbackReturn<PoseUnLockInfoBase> instanceCB)
        {
            // Registering the same type twice is ignored, so the first factory registered stays.
            if (null != m_InstanceDic && !m_InstanceDic.ContainsKey(type))
            {
                m_InstanceDic.Add(type, instanceCB);
            }
        }

    }
}
