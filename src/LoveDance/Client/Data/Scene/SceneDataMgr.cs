namespace LoveDance.Client.Data.Scene
{
    /// <summary>
    /// The stage scene table's lookup as the callers write it without StaticData: it asks the
    /// loaded table, StaticData.SceneDataMgr.
    /// </summary>
    public static class SceneDataMgr
    {
        public static CSceneInfo GetSceneByID(byte sceneId)
        {
            return StaticData.SceneDataMgr.GetSceneByID(sceneId);
        }
    }
}
