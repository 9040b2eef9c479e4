/// <summary>
/// An emoticon in a chat line: its id, the line it is drawn on and its x offset in that line.
/// </summary>
public class ChatItemMotion
{
    public short MotionID;
    public int LineNum;
    public float LineWidth;

    public ChatItemMotion(short motionID, int lineNum, float lineWidth)
    {
        MotionID = motionID;
        LineNum = lineNum;
        LineWidth = lineWidth;
    }
}
