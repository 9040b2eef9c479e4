/*
 * Guide settings for SongMode.SuperOsu: no NPC guide or guide music is loaded, and the
 * ui_guidesuperosu interface flag is used.
 */
using LoveDance.Client.Common;
public class SuperOsuGuide : ModeGuideBase
{
    public override bool NeedLoadNPCGuide()
    {
        return false;
    }
    public override UIFlag GuideUIFlag()
    {
        return UIFlag.ui_guidesuperosu;
    }
    public override bool NeedLoadGuideMusic()
    {
        return false;
    }
    public override SongMode GuideSongMode()
    {
        return SongMode.SuperOsu;
    }
}
