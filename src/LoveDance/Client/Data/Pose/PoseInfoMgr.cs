/*
 * Loads pose records from a stream and indexes them two ways: an ordered list per sex, and a
 * dictionary keyed by the pair of sex and pose id for direct lookup. Load reads a record count,
 * then refills one param object per record and passes its boy and girl entries to AddPoseInfo.
 * AddPoseInfo creates both collections on first use. The getters only read these collections, so
 * they return null, or an empty list, until Load has added something.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Data.Pose
{
    public class PoseInfoMgr : StaticDataMgrBase
    {
        /// <summary>
        /// Composite lookup key. As a struct without overrides it uses the default field-by-field
        /// equality, so two keys with the same sex and pose id match.
        /// </summary>
        private struct PoseInfoSearchKey
        {
            public Sex_Type m_SexType;
            public byte m_PoseId;
        }

        //男女生动作列表
        Dictionary<Sex_Type, List<PoseInfo>> m_PoseInfoListDic;
        /// <summary>
        /// The first entry for a given sex and pose id wins; later ones with the same pair are not
        /// stored here.
        /// </summary>
        Dictionary<PoseInfoSearchKey, PoseInfo> m_PoseInfoDic;

        public bool Load(XQFileStream file)
        {
            if (null != file && file.IsOpen())
            {
                // The record count comes first. A count of zero still closes the file and returns
                // true, with no collections created.
                ushort nIDmax = file.ReadUShort();
                // The same param instance is refilled by each Load call inside the loop.
                PoseInfoParam param = new PoseInfoParam();
                PoseInfo info = null;
                for (ushort nIDIndex = 0; nIDIndex < nIDmax; ++nIDIndex)
                {
                    param.Load(file);
                    info = param.BoyPoseInfo;
                    AddPoseInfo(info, Sex_Type.Male);
                    info = param.GirlPoseInfo;
                    AddPoseInfo(info, Sex_Type.Female);
                }
                // Load closes the stream itself on success, so callers must not read from it
                // afterwards. On failure the stream is left untouched.
                file.Close();
                return true;
            }
            return false;
        }

        void AddPoseInfo(PoseInfo info, Sex_Type sex_Type)
        {
            // A null entry for either sex is skipped without error.
            if (null != info)
            {
                List<PoseInfo> poseList = null;

                //添加到查询字典
                if (null == m_PoseInfoDic)
                {
                    m_PoseInfoDic = new Dictionary<PoseInfoSearchKey, PoseInfo>();
                }
                PoseInfoSearchKey key = new PoseInfoSearchKey();
                key.m_SexType = sex_Type;
                key.m_PoseId = info.PoseId;
                if (!m_PoseInfoDic.ContainsKey(key))
                {
                    m_PoseInfoDic.Add(key, info);
                }

                //添加到列表中
                if (null == m_PoseInfoListDic)
                {
                    m_PoseInfoListDic = new Dictionary<Sex_Type, List<PoseInfo>>();
                }
                // The else branch covers a key that maps to a null list, so poseList below is
                // never null.
                if (!m_PoseInfoListDic.ContainsKey(sex_Type))
                {
                    m_PoseInfoListDic.Add(sex_Type, new List<PoseInfo>());
                }
                else
                {
                    if (null == m_PoseInfoListDic[sex_Type])
                    {
                        m_PoseInfoListDic[sex_Type] = new List<PoseInfo>();
                    }
                }
                poseList = m_PoseInfoListDic[sex_Type];
                // Contains compares PoseInfo objects, not pose ids, so the list keeps load order
                // and skips only an object already added.
                if (!poseList.Contains(info))
                {
                    poseList.Add(info);
                }

            }

        }

        /// <summary>
        /// Returns the stored list itself, so changes made by a caller alter the manager's data.
        /// Returns null if that sex has no entries.
        /// </summary>
        public List<PoseInfo> GetPoseList(Sex_Type sexType)
        {
            if (null != m_PoseInfoListDic && m_PoseInfoListDic.ContainsKey(sexType))
            {
                return m_PoseInfoListDic[sexType];
            }
            return null;
        }

        /// <summary>
        /// Builds a new list on each call, in the same order as GetPoseList. The result is empty,
        /// not null, when nothing is loaded.
        /// </summary>
        public List<string> GetPoseAniNameList(Sex_Type sexType)
        {
            List<string> poseNameList = new List<string>();
            if (null != m_PoseInfoListDic && m_PoseInfoListDic.ContainsKey(sexType))
            {
                List<PoseInfo> poseList = m_PoseInfoListDic[sexType];
                if (null != poseList)
                {
                    for (int nIndex = 0; nIndex < poseList.Count; ++nIndex)
                    {
                        poseNameList.Add(poseList[nIndex].StrAniName);
                    }
                }
            }
            return poseNameList;
        }

        /// <summary>
        /// Returns null when nothing is loaded or the pair is missing. For example, id 3 with
        /// Female finds only an entry added under the key (Female, 3).
        /// </summary>
        public PoseInfo GetPoseByID(byte id, Sex_Type sex)
        {
            PoseInfo result = null;
            if (null != m_PoseInfoDic)
            {
                PoseInfoSearchKey searchKey = new PoseInfoSearchKey();
                searchKey.m_SexType = sex;
                searchKey.m_PoseId = id;
                if (m_PoseInfoDic.ContainsKey(searchKey))
                {
                    result = m_PoseInfoDic[searchKey];
                }
            }
            return result;
        }
    }
}
