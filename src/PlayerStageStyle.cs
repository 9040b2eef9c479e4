using LoveDance.Client.Common;

/// <summary>
/// A player dancing on the stage of a room.
/// </summary>
public class PlayerStageStyle : PlayerStyle
{
    public override PlayerStyleType StyleType
    {
        get { return PlayerStyleType.Stage; }
    }

    /// <summary>
    /// The effects trailing the dancer (those its genes bring) follow the player's setting to hide
    /// effects.
    /// </summary>
    public void RefreshTrailEffect(bool hideEffect)
    {
        if (OwnerPlayer != null)
        {
            OwnerPlayer.ShowExtraSpEffect(!hideEffect);
        }
    }
}
