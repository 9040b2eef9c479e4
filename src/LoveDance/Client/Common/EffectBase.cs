using UnityEngine;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// 头顶信息上挂特效的位置
    /// </summary>
    public class EffectBase : MonoBehaviour
    {
    }
}
