/*
 * Guide settings for SongMode.Audition: no NPC guide or guide music is loaded, and the
 * ui_guideaudition interface flag is used.
 */
using LoveDance.Client.Common;
public class AudtionGuide : ModeGuideBase
{
    public override bool NeedLoadNPCGuide()
    {
        return false;
    }
    public override UIFlag GuideUIFlag()
    {
        return UIFlag.ui_guideaudition;
    }
    public override bool NeedLoadGuideMusic()
    {
        return false;
    }
    public override SongMode GuideSongMode()
    {
        return SongMode.Audition;
    }
}
