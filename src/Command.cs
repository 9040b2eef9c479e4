/// <summary>
/// 一条对场景物体的操作，Execute时执行
/// </summary>
public abstract class Command
{
    public abstract void Execute();

    /// <summary>
    /// 按顺序执行一组操作
    /// </summary>
    public static void DoCommandTask(Command[] commands)
    {
        // Runs in array order, so a later command sees what earlier ones did (a reparent before a
        // local move); null entries are skipped.
        for (int i = 0; i < commands.Length; i++)
        {
            if (commands[i] != null)
            {
                commands[i].Execute();
            }
        }
    }
}
