/*
 * Bundles one pickup: the scene action behind it, its rarity, the ordinary and rare reward lists
 * and a cloth ID. Both lists start null.
 */
using System.Collections.Generic;
using LoveDance.Client.Network;
using LoveDance.Client.Network.Amusement;

namespace LoveDance.Client.Logic.Amusement
{
    /// <summary>
    /// 拾取场景中奖励的参数：使用的物件、稀有程度和得到的奖励
    /// </summary>
    public class ScenePickUpParam
    {
        public SceneBehaviourParam m_Param;
        public PickUpLucky m_RareType;
        public List<RewardItemElem> m_ItemList;
        public List<RewardItemElem> m_RareItemList;
        public uint m_ClothId;
    }
}
