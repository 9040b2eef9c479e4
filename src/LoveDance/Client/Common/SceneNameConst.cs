namespace LoveDance.Client.Common
{
    /// <summary>
    /// 场景编号，与RoomType中同一场景的值相同
    /// </summary>
    public enum SceneNameConst
    {
        SCENE_AMUSEMENT = RoomType.TYPE_AMUSEMENT,
        SCENE_CATWALKROOM = 7,  // no message or table gives the catwalk room's number: the one after RoomType's
    }
}
