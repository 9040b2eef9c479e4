/*
 * Loads per-transform animation data from a binary stream and looks it up by transform ID.
 * CTransformAniMgr reads an entry count, then lets each CTransformAni read its own block, and keys
 * the results by TransformId. GetWalkAniName later picks a walk animation by sex from the rows
 * that Load filled.
 */
using LoveDance.Client.Common;
using System.Collections.Generic;

namespace LoveDance.Client.Data.PlayerMotion
{
    public class CTransformAni
    {
        //切换id
        private int m_TransformId;
        //女性切换动画列表
        private List<string> m_WomanAniNameList;
        //男性切换动画列表
        private List<string> m_ManAniNameList;
        //行走动画列表
        //[0]表示全
        //[1][2]表示男女
        private string[][] m_WalkAniList;//行走动画；

        public CTransformAni()
        {

        }

        public int TransformId
        {
            get
            {
                return m_TransformId;
            }
        }

        public List<string> WomanAniName
        {
            get
            {
                return m_WomanAniNameList;
            }
        }

        public List<string> ManAniName
        {
            get
            {
                return m_ManAniNameList;
            }
        }

        public string GetWalkAniName(Sex_Type sex)
        {
            int index = (int)sex;
            // The sex enum value is the row index. A value at or past the row count gives null,
            // and a negative value would throw. Load never fills row 0, so a sex value of 0 yields
            // null; each row returns only its first name.
            string[] walks = m_WalkAniList != null && m_WalkAniList.Length > index ? m_WalkAniList[(int)sex] : null;
            return walks != null && walks.Length > 0 ? walks[0] : null;
        }

        public  bool Load(ref XQFileStream file)
        {
            m_WomanAniNameList = new List<string>();
            m_ManAniNameList = new List<string>();
            m_WalkAniList = new string[3][];

            // Read order must match the file: ID, women's count and names, women's walk array into
            // row 2, then men's count, names and walk array into row 1.
            m_TransformId = file.ReadInt();
            ushort nCount = file.ReadUShort(); 
            for (int i = 0; i < nCount; i++)
            {
                m_WomanAniNameList.Add(file.ReadString());
            }
            m_WalkAniList[2] = file.ReadArray<string>(XQFileStream.ReadString);

            nCount = file.ReadUShort();
            for (int i = 0; i < nCount; i++)
            {
                m_ManAniNameList.Add(file.ReadString());
            }
            m_WalkAniList[1] = file.ReadArray<string>(XQFileStream.ReadString);
       
            return true;
        }
    }

    public class CTransformAniMgr
    {
        Dictionary<int, CTransformAni> m_TransformAniDic = new Dictionary<int, CTransformAni>();

        public  bool LoadTransformAniInfo(XQFileStream file)
        {
            if (file!=null && file.IsOpen())
            {
                ushort totalCount = file.ReadUShort();
                // Clearing only after the open check keeps the old entries when the file is null
                // or closed.
                m_TransformAniDic.Clear();
                CTransformAni temp =null;
                for (int i = 0; i < totalCount; i++)
                {
                    temp = new CTransformAni();
                    temp.Load(ref file);
                    // Add throws ArgumentException if two entries share a transform ID.
                    m_TransformAniDic.Add(temp.TransformId, temp);
                }
                // The stream is closed here after a successful load, so the caller must not read
                // from it afterwards.
                file.Close();
                return true;
            }
            return false;
        }

        public CTransformAni GetTransAniById(int transformId)
        {
            if (m_TransformAniDic != null && m_TransformAniDic.ContainsKey(transformId))
            {
                return m_TransformAniDic[transformId];
            }
            return null;
        }
    }
}
