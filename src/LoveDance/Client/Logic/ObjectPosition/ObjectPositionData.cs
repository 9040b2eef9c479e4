/*
 * Hands out off-screen anchor positions for UI models from a pool of three points on the x axis.
 * InitObjectPosition fills the pool, RegistModelPosition takes the first free point, and
 * UnRegistModelPosition frees it again. UnRegistModelPosition returns Vector3.zero, which the
 * caller keeps as its no-slot value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace LoveDance.Client.Logic.ObjectPosition
{
    public class ObjectPositionData
    {
        static Vector3 m_DefaultPosition = Vector3.zero;
        /// <summary>
        /// Keys compare by exact Vector3 equality, so a position must come back unchanged to be
        /// freed.
        /// </summary>
        static Dictionary<Vector3, bool> m_UIModelPosMap = new Dictionary<Vector3, bool>();

        public static Vector3 DefaultPositon
        {
            get { return ObjectPositionData.m_DefaultPosition; }
        }

        public static void InitObjectPosition()
        {
            if(m_UIModelPosMap.Count == 0)
            {
                m_UIModelPosMap.Add(new Vector3(-10000.0f, 0.0f, 0.0f), false);
                m_UIModelPosMap.Add(new Vector3(-9000.0f, 0.0f, 0.0f), false);
                m_UIModelPosMap.Add(new Vector3(-8000.0f, 0.0f, 0.0f), false);
            }
        }

        public static void ClearPositionData()
        {
            m_UIModelPosMap.Clear();
        }

        public static Vector3 UnRegistModelPosition(Vector3 pos)
        {
            if(!ObjectPositionData.m_DefaultPosition.Equals(pos))
            {
                if (ObjectPositionData.m_UIModelPosMap.ContainsKey(pos))
                {
                    ObjectPositionData.m_UIModelPosMap[pos] = false;
                }
            }
            

            return ObjectPositionData.m_DefaultPosition;
        }


        public static Vector3 RegistModelPosition()
        {
            // Fallback when nothing is free or InitObjectPosition hasn't run: the -10000 point is
            // returned without being marked as used.
            Vector3 destPos = new Vector3(-10000.0f, 0.0f, 0.0f);
            foreach(Vector3 pos in ObjectPositionData.m_UIModelPosMap.Keys)
            {
                if (!ObjectPositionData.m_UIModelPosMap[pos])
                {
                    destPos = pos;
                    ObjectPositionData.m_UIModelPosMap[pos] = true;
                    break;
                }
            }
            return destPos;
        }
    }
}
