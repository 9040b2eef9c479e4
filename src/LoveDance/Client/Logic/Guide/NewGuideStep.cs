namespace LoveDance.Client.Logic.Guide
{
    /// <summary>
    /// The guides of a new player, by the byte id the server sends as the current guide
    /// (GameMsg_S2C_GuideStepRes.m_CurNewGuideID) and the client reports a finished step of
    /// (GameMsg_C2S_GuideStep.m_GuideID), in the order a new player meets them.
    /// </summary>
    public enum NewGuideStep : byte
    {
        None = 0,
        HaveADance,
        Mall,
        Mishu,
        TheGuideEnds,
    }
}
