/*
 * Loads the vehicle table and answers vehicle lookups. VehicleInfoMgr reads a ushort count, then
 * loads that many VehicleInfo records one after another into a list. Lookups scan the list and
 * return the first match, or null. Each VehicleInfo also keeps child animation names for the Play
 * and Run states. From these it builds animation settings for a given seat, suffixing the name
 * with the seat number and raising the run speed to at least 1.5.
 */
using System;
using System.Collections.Generic;
using LoveDance.Client.Common;
using UnityEngine;

namespace LoveDance.Client.Data.Vehicle
{
    public class VehicleInfo
    {
        public uint m_nVehicleID;
        public uint m_nVehicleItemType;
        public Byte m_nVehicleType;
        public Byte m_nCollisionType;   // 碰撞体类型
        public int m_nMaxPassenger;
        /// <summary>
        /// Stored in Load as the file integer divided by 10: a file value of 25 becomes 2.5.
        /// </summary>
        public float m_nVehicleSpeed;   // 座驾跑步速度

        /// <summary>
        /// A plain settable holder that GetChildAniInfo fills and returns as IPlayAnimationInfo.
        /// </summary>
        private class PlayAnimationInfoImp : IPlayAnimationInfo
        {
            public string AnimationName
            {
                get;
                set;
            }

            public Byte PlayMode
            {
                get;
                set;
            }

            public Byte Layer
            {
                get;
                set;
            }

            public Byte Weight
            {
                get;
                set;
            }

            public float Speed
            {
                get;
                set;
            }
        }
        // 小孩状态与动作映射
        private Dictionary<ChildStateType, string> m_ChildStateAniDic;
        public string m_strVehicleName = string.Empty;
        public string m_strResourceName = string.Empty;
        public string m_strVehicleAniName = string.Empty;
        public string m_strStandbyAniName = string.Empty;
        public string m_strMovingAniName = string.Empty;
        public bool m_IsChildVehicle = false;

        public VehicleInfo()
        {
        }

        /// <summary>
        /// The read order is the record layout. The five name strings each carry a ushort length
        /// prefix, while the two child animation names use the plain ReadString form. The collision
        /// byte and the child flag come last.
        /// </summary>
        public bool Load(ref XQFileStream file)
        {
            file.ReadUInt(ref m_nVehicleID);
            file.ReadUInt(ref m_nVehicleItemType);
            file.ReadByte(ref m_nVehicleType);
            file.ReadInt(ref m_nMaxPassenger);
            int speed = 0;
            file.ReadInt(ref speed);
            // Divides by 10.0f, so the speed keeps tenths: 25 becomes 2.5, and 7 becomes 0.7.
            m_nVehicleSpeed = speed / 10.0f;

            // nameLength is reused. Each string's length is read immediately before that string.
            UInt16 nameLength = 0;
            file.ReadUShort(ref nameLength);
            file.ReadString(ref m_strVehicleName, nameLength);
            file.ReadUShort(ref nameLength);
            file.ReadString(ref m_strResourceName, nameLength);
            file.ReadUShort(ref nameLength);
            file.ReadString(ref m_strVehicleAniName, nameLength);
            file.ReadUShort(ref nameLength);
            file.ReadString(ref m_strStandbyAniName, nameLength);
            file.ReadUShort(ref nameLength);
            file.ReadString(ref m_strMovingAniName, nameLength);
            // 小孩状态与动作映射
            m_ChildStateAniDic = new Dictionary<ChildStateType, string>();
            m_ChildStateAniDic.Add(ChildStateType.Play, file.ReadString());
            m_ChildStateAniDic.Add(ChildStateType.Run, file.ReadString());
            m_nCollisionType = file.ReadByte();
            // Any nonzero byte marks a child vehicle.
            m_IsChildVehicle = (0 != file.ReadByte());
            return true;
        }

        /// <summary>
        /// 获取小孩在骑乘时的动作信息字典
        /// </summary>
        public Dictionary<ChildStateType, List<IPlayAnimationInfo>> GetChildAniInfoDic(int vehiclePos)
        {
            // Builds a new dictionary on each call. An entry holds a null item when
            // GetChildAniInfo finds no name, for example before Load.
            Dictionary<ChildStateType, List<IPlayAnimationInfo>> m_ChildAniInfoDic = new Dictionary<ChildStateType, List<IPlayAnimationInfo>>();
            m_ChildAniInfoDic.Add(ChildStateType.Play, new List<IPlayAnimationInfo>() { GetChildAniInfo(ChildStateType.Play, vehiclePos) });
            m_ChildAniInfoDic.Add(ChildStateType.Run, new List<IPlayAnimationInfo>() { GetChildAniInfo(ChildStateType.Run, vehiclePos) });
            return m_ChildAniInfoDic;
        }

        /// <summary>
        /// 获得骑乘时的动作信息
        /// </summary>
        /// <param name="state">小孩的状态</param>
        /// <param name="pos">座驾座位位置[0-----]</param>
        /// <returns>获得的动作信息</returns>
        private IPlayAnimationInfo GetChildAniInfo(ChildStateType state, int pos)
        {
            // Returns null when Load has not run or the state has no name.
            PlayAnimationInfoImp tempInfo = null;
            if (m_ChildStateAniDic != null && m_ChildStateAniDic.ContainsKey(state))
            {
                tempInfo = new PlayAnimationInfoImp();
                // Play mode, layer and weight are fixed values, identical for every state and
                // seat.
                tempInfo.PlayMode = 2;
                tempInfo.Layer = 2;
                tempInfo.Weight = 0;
                // Seat 0 or below uses the bare name. A positive seat appends "_" and the seat
                // number, so name "sit" at seat 2 becomes "sit_2".
                tempInfo.AnimationName = pos > 0 ? string.Format("{0}_{1}", m_ChildStateAniDic[state], pos) : m_ChildStateAniDic[state];
                // Run plays at the vehicle speed but never below 1.5 (a speed of 0.7 gives 1.5,
                // 3.2 stays 3.2). Play always uses 1.0.
                tempInfo.Speed = (state == ChildStateType.Run) ? Mathf.Max(m_nVehicleSpeed, 1.5f) : 1.0f;
            }
            return tempInfo;
        }
    }

    public class VehicleInfoMgr
    {
        private List<VehicleInfo> m_ListVehicleInfo = new List<VehicleInfo>();

        public VehicleInfoMgr()
        {

        }

        /// <summary>
        /// 加载座驾表
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public bool LoadVehicleDataInfo(XQFileStream file)
        {
            // Returns false without touching the list when the stream is null or not open.
            if (null != file && file.IsOpen())
            {
                UInt16 nNum = 0;
                file.ReadUShort(ref nNum);
                // Clearing after the count is read makes a reload replace the old list rather than
                // append to it.
                m_ListVehicleInfo.Clear();
                for (int i = 0; i < nNum; ++i)
                {
                    VehicleInfo tempVehicleInfo = new VehicleInfo();
                    // The result of Load is not checked. Every record is added in file order.
                    tempVehicleInfo.Load(ref file);
                    m_ListVehicleInfo.Add(tempVehicleInfo);
                }
                file.Close();
                return true;
            }
            return false;
        }

        /// <summary>
        /// 根据ID获得座驾信息
        /// </summary>
        public VehicleInfo GetVehicleInfoByID(uint vehicleID)
        {
            // A linear scan that returns the first vehicle with this ID, or null.
            VehicleInfo info = null;
            for (int i = 0; i < m_ListVehicleInfo.Count; i++)
            {
                if (m_ListVehicleInfo[i] != null && m_ListVehicleInfo[i].m_nVehicleID == vehicleID)
                {
                    info = m_ListVehicleInfo[i];
                    break;
                }
            }
            return info;
        }

        /// <summary>
        /// 根据道具ID获得座驾信息
        /// </summary>
        /// <param name="itemType"> 道具ItemType </param>
        /// <returns></returns>
        public VehicleInfo GetVehicleInfoByItemType(uint itemType)
        {
            // A linear scan by item type that returns the first match, or null.
            VehicleInfo info = null;
            for (int i = 0; i < m_ListVehicleInfo.Count; i++)
            {
                if (m_ListVehicleInfo[i] != null && m_ListVehicleInfo[i].m_nVehicleItemType == itemType)
                {
                    info = m_ListVehicleInfo[i];
                    break;
                }
            }
            return info;
        }
    }
}
