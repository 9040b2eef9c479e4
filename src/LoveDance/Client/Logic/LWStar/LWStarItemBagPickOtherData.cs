/*
 * A plain holder the pick panel reads when it opens. Nothing here fills or checks it, so the
 * caller sets the role, rounds, titles, starting clothes and callback.
 */
using System.Collections.Generic;
using LoveDance.Client.Common;

namespace LoveDance.Client.Logic.LWStar
{
    /// <summary>
    /// 明星的道具库选取面板（UILWStar_ItemBagPick）打开时的数据：为哪个角色选、选几轮、每轮的标题、
    /// 每轮开始时的服饰，选好后回调（角色ID，每轮的服饰按轮次）
    /// </summary>
    public class LWStarItemBagPickOtherData
    {
        public uint m_nRoleId = 0;
        public int m_nSession = 0;
        public List<string> m_listTitles = new List<string>();
        public Dictionary<ItemCloth_Type, uint> m_DefaultShow = new Dictionary<ItemCloth_Type, uint>();
        public Callback<uint, List<Dictionary<ItemCloth_Type, uint>>> mSelectClothCallBack = null;
    }
}
