/*
 * Maps a SongMode to a callback that produces the matching guide object, so callers can get a
 * mode's guide settings from its enum value.
 */
using LoveDance.Client.Common;
using System.Collections.Generic;

public class ModeGuideFactory
{
    static Dictionary<SongMode, CallbackReturn<ModeGuideBase>> m_InstanceCB =  null; 
    /// <summary>
    /// The table is filled on first access and then kept in a static field; five modes get entries,
    /// and any other mode has none.
    /// </summary>
    static Dictionary<SongMode, CallbackReturn<ModeGuideBase>> InstanceCBDic
    {
        get 
        {
            if (m_InstanceCB == null)
            {
                m_InstanceCB = new Dictionary<SongMode, CallbackReturn<ModeGuideBase>>();
                m_InstanceCB.Add(SongMode.Tradition, CreateInstance<TranditionGuide>.Create);
                m_InstanceCB.Add(SongMode.Audition, CreateInstance<AudtionGuide>.Create);
                m_InstanceCB.Add(SongMode.Osu, CreateInstance<OsuGuide>.Create);
                m_InstanceCB.Add(SongMode.SuperOsu, CreateInstance<SuperOsuGuide>.Create);
                m_InstanceCB.Add(SongMode.Rhythm, CreateInstance<RhythmGuide>.Create);
            }
            return m_InstanceCB;
        }
    }
    public static ModeGuideBase Create(SongMode mode)
    {
        // Returns null for a mode with no entry or a null callback, so callers must check the
        // result before use.
        if (InstanceCBDic != null && InstanceCBDic.ContainsKey(mode))
        {
            if (InstanceCBDic[mode] != null)
            {
                return InstanceCBDic[mode]();
            }
        }
        return null;
    }
}
