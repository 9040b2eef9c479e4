/*
 * Guide settings for SongMode.Osu: both the NPC guide and guide music are loaded, with the
 * ui_guideosu flag.
 */
using LoveDance.Client.Common;
public class OsuGuide : ModeGuideBase
{
    public override bool NeedLoadNPCGuide()
    {
        return true;
    }
    public override UIFlag GuideUIFlag()
    {
        return UIFlag.ui_guideosu;
    }
    public override bool NeedLoadGuideMusic()
    {
        return true;
    }
    public override SongMode GuideSongMode()
    {
        return SongMode.Osu;
    }
}
