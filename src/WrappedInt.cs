/// <summary>
/// An int kept inside an object, so a match's counters (such as CHitDuckResult's HP) are held by
/// reference.
/// </summary>
public class WrappedInt
{
    private int m_Value = 0;

    public int Value
    {
        get { return m_Value; }
        set { m_Value = value; }
    }
}
