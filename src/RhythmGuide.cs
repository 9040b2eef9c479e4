/*
 * Guide settings for SongMode.Rhythm: no NPC guide or guide music is loaded, and the
 * ui_guiderhythm interface flag is used.
 */
using LoveDance.Client.Common;
public class RhythmGuide : ModeGuideBase
{
    public override bool NeedLoadNPCGuide()
    {
        return false;
    }
    public override UIFlag GuideUIFlag()
    {
        return UIFlag.ui_guiderhythm;
    }
    public override bool NeedLoadGuideMusic()
    {
        return false;
    }
    public override SongMode GuideSongMode()
    {
        return SongMode.Rhythm;
    }
}
