/*
 * Guide settings for SongMode.Tradition: both the NPC guide and guide music are loaded, and the
 * plain ui_guide interface flag is used.
 */
using LoveDance.Client.Common;
public class TranditionGuide : ModeGuideBase
{
    public override bool NeedLoadNPCGuide()
    {
        return true;
    }
    public override UIFlag GuideUIFlag()
    {
        return UIFlag.ui_guide;
    }
    public override bool NeedLoadGuideMusic()
    {
        return true;
    }

    public override SongMode GuideSongMode()
    {
        return SongMode.Tradition;
    }
}
