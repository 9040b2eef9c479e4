using UnityEngine;

/// <summary>
/// 角色幕布（界面中遮挡和展示角色的帘子）的管理者，幕布控件由它初始化
/// </summary>
public abstract class PlayerCurtainMgrBase : MonoBehaviour
{
}
