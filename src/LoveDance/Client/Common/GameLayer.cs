namespace LoveDance.Client.Common
{
    /// <summary>
    /// 物体所在的层，值即引擎的层号
    /// </summary>
    public enum GameLayer
    {
        NONE = -1,  // 不指定层
        Default = 0,
        UI = 5,
        Player = 8,
        Player_UI = 9,  // 界面中的角色
        Player_UI_Secnod = 10,  // 界面中的第二组角色
        Scene = 11,
        Scene_UI = 12,
        Player_Title = 13,  // 角色头顶称号
    }
}
