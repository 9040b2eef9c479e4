using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Amusement
{
    /// <summary>
    /// The amusement park tables, read back to back from one file: the interactions, the pick-up
    /// points, the scenes across lines, the scenes of one line, the VIP room styles (each a ushort
    /// count of rows), then the fashion limit: open byte, interval int and the levels string.
    /// </summary>
    public class AmusementDataMgr : StaticDataMgrBase
    {
        private Dictionary<uint, CAmusementInteractionInfo> m_InteractInfoDic = new Dictionary<uint, CAmusementInteractionInfo>();
        private List<CAmusementInteractionInfo> m_InteractInfoList = new List<CAmusementInteractionInfo>();
        private List<AmusementPickUpItemInfo> m_PickUpItemInfoList = new List<AmusementPickUpItemInfo>();
        private Dictionary<uint, AmusementSceneData> m_CrossLineSceneDic = new Dictionary<uint, AmusementSceneData>();
        private Dictionary<uint, AmusementSceneData> m_NoCrossLineSceneDic = new Dictionary<uint, AmusementSceneData>();
        private Dictionary<uint, AmusementVIPRoomStyle> m_VIPRoomStyleDic = new Dictionary<uint, AmusementVIPRoomStyle>();
        private AmusementLimitInfo m_LimitInfo = null;

        public bool Load(XQFileStream file)
        {
            if (file == null || !file.IsOpen())
            {
                return false;
            }

            _Load(file, m_InteractInfoDic, OnInteractInfoLoad);
            _Load(file, m_PickUpItemInfoList);
            _Load(file, m_CrossLineSceneDic);
            _Load(file, m_NoCrossLineSceneDic);
            _Load(file, m_VIPRoomStyleDic);

            m_LimitInfo = LoadLimitInfo(file);
            return true;
        }

        /// <summary>
        /// A fashion limit as the amusement and wedding room tables write it: open byte, interval
        /// int and the levels string; null when the file ends before it.
        /// </summary>
        internal static AmusementLimitInfo LoadLimitInfo(XQFileStream file)
        {
            bool isOpen = file.ReadByte() != 0;
            int interval = file.ReadInt();
            string levels = file.ReadString();
            return file.IsOpen() ? new AmusementLimitInfo(isOpen, interval, levels) : null;
        }

        private void OnInteractInfoLoad(CAmusementInteractionInfo info, ushort index)
        {
            m_InteractInfoList.Add(info);
        }

        /// <summary>
        /// The pick-up points in file order.
        /// </summary>
        public List<AmusementPickUpItemInfo> AmusementPickUpItemInfo
        {
            get { return m_PickUpItemInfoList; }
        }

        /// <summary>
        /// Null until a file with the limit has loaded.
        /// </summary>
        public AmusementLimitInfo LimitInfo
        {
            get { return m_LimitInfo; }
        }

        /// <summary>
        /// Null for an unknown id.
        /// </summary>
        public CAmusementInteractionInfo GetAmusementInteractInfoByID(uint id)
        {
            return StaticDataMgrHelper.GetValue(m_InteractInfoDic, id);
        }

        /// <summary>
        /// The interactions in file order, less those whose ids are listed.
        /// </summary>
        public List<CAmusementInteractionInfo> GetAmusementInteractInfoList(List<byte> excludeIds)
        {
            List<CAmusementInteractionInfo> list = new List<CAmusementInteractionInfo>();
            for (int i = 0; i < m_InteractInfoList.Count; i++)
            {
                if (excludeIds == null || !excludeIds.Contains((byte)m_InteractInfoList[i].ID))
                {
                    list.Add(m_InteractInfoList[i]);
                }
            }
            return list;
        }

        /// <summary>
        /// The interactions of one type in file order.
        /// </summary>
        public List<CAmusementInteractionInfo> GetAmusementInteractInfoListByType(AmusementInteractActionType type)
        {
            List<CAmusementInteractionInfo> list = new List<CAmusementInteractionInfo>();
            for (int i = 0; i < m_InteractInfoList.Count; i++)
            {
                if (m_InteractInfoList[i].InteractActionType == type)
                {
                    list.Add(m_InteractInfoList[i]);
                }
            }
            return list;
        }

        public AmusementSceneData GetCrossLineAmusementSceneByID(uint sceneId)
        {
            return StaticDataMgrHelper.GetValue(m_CrossLineSceneDic, sceneId);
        }

        public AmusementSceneData GetNoCrossLineAmusementSceneByID(uint sceneId)
        {
            return StaticDataMgrHelper.GetValue(m_NoCrossLineSceneDic, sceneId);
        }

        /// <summary>
        /// The scenes of one line in file order (the room types a new room can have).
        /// </summary>
        public List<AmusementSceneData> GetNoCrossLineAmusementSceneList()
        {
            return new List<AmusementSceneData>(m_NoCrossLineSceneDic.Values);
        }

        public AmusementVIPRoomStyle GetVIPRoomStyleInfoByID(uint vipRank)
        {
            return StaticDataMgrHelper.GetValue(m_VIPRoomStyleDic, vipRank);
        }
    }
}
