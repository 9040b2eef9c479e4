using LoveDance.Client.Logic;

/// <summary>
/// 当前场景的场景逻辑：场景物体上的这个脚本醒来时成为当前场景（Current，也是CommonLogicData.CurrentSceneBehaviour），
/// 销毁时不再是
/// </summary>
public class CSceneBehaviour : SceneBehaviourBase
{
    private static CSceneBehaviour s_Current = null;

    public static CSceneBehaviour Current
    {
        get { return s_Current; }
    }

    void Awake()
    {
        s_Current = this;
        CommonLogicData.CurrentSceneBehaviour = this;
    }

    void OnDestroy()
    {
        if (s_Current == this)
        {
            s_Current = null;
        }
        if (CommonLogicData.CurrentSceneBehaviour == this)
        {
            CommonLogicData.CurrentSceneBehaviour = null;
        }
    }
}
