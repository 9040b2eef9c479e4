/*
 * Abstract guide settings per song mode: NPC guide and music loading, UI flag, and the mode
 * itself.
 */
using LoveDance.Client.Common;

public abstract class ModeGuideBase
{
    public abstract bool NeedLoadNPCGuide();

    public abstract UIFlag GuideUIFlag();

    public abstract bool NeedLoadGuideMusic();

    public abstract SongMode GuideSongMode();
}
