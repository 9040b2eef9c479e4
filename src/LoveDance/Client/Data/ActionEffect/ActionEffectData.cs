/*
 * Holds per-gender action and effect names plus a duration for each numeric index, read from a
 * binary static-data stream into a lookup dictionary. ActionEffectDataMgr.Load passes its
 * dictionary to _Load with ActionEffectDataInfo as the record type. Each record fills itself
 * through its own Load, and GetAcitonEffectInfoByID looks IDs up in that same dictionary.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;
namespace LoveDance.Client.Data.ActionEffect
{
	public class ActionEffectBaseInfo
	{
		public string m_ActionName;
		public string m_EffectName;
		public uint m_Duration=0;
	}

	public class ActionEffectDataInfo:IStaticDataBase,IXQFileLoadable
	{
        public uint nIndex { get; set; }
        public ActionEffectBaseInfo MaleInfo { get; set; }
        public ActionEffectBaseInfo FemaleInfo { get; set; }

        public uint ID
        {
            get
            {
                return nIndex;
            }
        }
        /// <summary>
        /// Reads in a fixed order: index, male action, male effect, female action, female effect,
        /// then one duration shared by both genders. Nothing is read and false is returned when the
        /// stream is null or not open.
        /// </summary>
        public bool Load(XQFileStream file)
        {
            if (file != null && file .IsOpen())
            {
                nIndex = file.ReadUInt();

                MaleInfo = new ActionEffectBaseInfo();
                MaleInfo.m_ActionName = file.ReadString();
                MaleInfo.m_EffectName = file.ReadString();

                FemaleInfo = new ActionEffectBaseInfo();
                FemaleInfo.m_ActionName = file.ReadString();
                FemaleInfo.m_EffectName = file.ReadString();

                uint nDuration = file.ReadUInt();
                MaleInfo.m_Duration = nDuration;
                FemaleInfo.m_Duration = nDuration;

                return true;
            }
            return false;
        }
	}
	public class ActionEffectDataMgr : StaticDataMgrBase
	{
        private Dictionary<uint, ActionEffectDataInfo> m_CommonRingInfoDic = new Dictionary<uint, ActionEffectDataInfo>();

        /// <summary>
        /// Returns true even for a null or closed stream, in which case the dictionary is left as
        /// it was.
        /// </summary>
        public bool Load(XQFileStream xFs)
        {
            if (xFs != null && xFs.IsOpen())
            {
                _Load<ActionEffectDataInfo>(xFs, m_CommonRingInfoDic);
            }
            return true;
        }

        public ActionEffectDataInfo GetAcitonEffectInfoByID(uint infoID)
        {
            ActionEffectDataInfo info = null;
            // An unknown ID yields null rather than throwing.
            if (m_CommonRingInfoDic.ContainsKey(infoID))
                info = m_CommonRingInfoDic[infoID];
            return info;
        }

        public Dictionary<uint, ActionEffectDataInfo> CommonRingInfoDic
        {
            get { return m_CommonRingInfoDic; }
        }
    }
}
