namespace LoveDance.Client.Logic.Amusement
{
    /// <summary>
    /// 玩家使用场景物件的参数，交给场景逻辑执行
    /// </summary>
    public class SceneBehaviourParam
    {
        public PlayerBase m_Player;
        public ISceneItem m_SceneItem;

        /// <summary>
        /// 一起使用的伙伴关系（AmusePartnerType）
        /// </summary>
        public byte m_PartnerType;

        /// <summary>
        /// 动作持续的秒数
        /// </summary>
        public float m_Duration;
    }
}
