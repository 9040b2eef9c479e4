/// <summary>
/// The action sets of the cabaret show style (PlayerStyleType.StyleType_Cabaret), passed to the
/// full-screen show as its action set.
/// </summary>
public enum ActionSet_Cabaret : byte
{
    Urban = 1,
}
