using UnityEngine;

/// <summary>
/// 若修改该文件，所涉及的类都需要手动修改，
/// 另外所有字典哈希值最大值不能超过SByte
/// </summary>
public delegate void PCallback();
/// <summary>
/// Same shapes as the callbacks in Common, kept separate within the SDK.
/// </summary>
public delegate void PCallback<T>(T arg1);
public delegate void PCallback<T, U>(T arg1, U arg2);
public delegate void PCallback<T, U, V>(T arg1, U arg2, V arg3);

/// <summary>
/// 事件类型
/// </summary>
public enum PEventMessage : byte
{
    /// <summary>
    /// 0x01 登录
    /// </summary>
    Login = 0x01,  

    /// <summary>
    /// 0x02 支付
    /// </summary>
    Payment,

    /// <summary>
    /// 0x03 进入平台
    /// </summary>
    UserCenter,   

    /// <summary>
    /// 0x04 退出登录
    /// </summary>
    LoginOut,
    
    /// <summary>
    /// 0x05 绑定账号
    /// </summary>
	BindAccount,

    /// <summary>
    /// 0x06 切换账号
    /// </summary>
    SwitchAccount,

    /// <summary>
    /// 0x07 邀请好友
    /// </summary>
    InviteFriend,

    /// <summary>
    /// 0x08 进入世界
    /// </summary>
    EnterWorld,

    /// <summary>
    /// 0x09 离开世界
    /// </summary>
    ExitWorld,

    /// <summary>
    /// 0x0a 联系我们
    /// </summary>
    ContactUs,

    /// <summary>
    /// 0x0b 匹配
    /// </summary>
    Match,

    /// <summary>
    /// 0x0c 公告
    /// </summary>
    Announcement,

    /// <summary>
    /// 0x0d 积分墙
    /// </summary>
    IntegralWall,

    /// <summary>
    /// 0x0e 防沉迷
    /// </summary>
    AntiAddiction,

    /// <summary>
    /// 0x0f VIP
    /// </summary>
    VIP,

    /// <summary>
    /// 0x10上传照片通知
    /// </summary>
    UploadPhotoNotice,

    /// <summary>
    /// 0x11 老用户绑定消息
    /// </summary>
    BindUser,

    /// <summary>
    /// 0x12 新的防沉迷删除角色消息
    /// </summary>
    AntiAddictionNew,
};

/// <summary>
/// 角色Title接口
/// </summary>
public interface PlayerTitleBase
{
    PlayerBase OwnPlayer { get; set; }

    GameObject GameObject { get; }

    /// <summary>
    /// 获得 角色名字域的Panel
    /// </summary>
    GameObject RoleNameAreaObject { get; }

    /// <summary>
    /// 当前是否显示
    /// </summary>
    bool IsEnable { get; }

    /// <summary>
    /// 显示或隐藏自己
    /// </summary>
    /// <param name="isEnable"></param>
    void EnableTitle(bool isEnable);

    /// <summary>
    /// 玩家名字
    /// </summary>
    /// <param name="name"></param>
    /// <param name="bMain">是否是自己</param>
    void SetPlayerName(string name, bool bMain);

    /// <summary>
    /// Npc名字
    /// </summary>
    /// <param name="name"></param>
    void SetNpcName(string name);

    /// <summary>
    /// 道具底座
    /// </summary>
    void SetClothEffectTransformTitle(uint clothEffectTransformID);

    void RefreshPos_TransformTitle();

    void ResetTransformTitleScale(float scale);

    /// <summary>
    /// 设置舞团
    /// </summary>
    /// <param name="danceGroup"></param>
    void SetDanceGroup(string danceGroup, byte posLev, byte badgeid, byte effectId);

    void StartCreateMedalIcon(System.Collections.Generic.Dictionary<byte, string> dicMedalIcon);
    void SetMedalIcon(object dicObj);

    /// <summary>
    /// 修改舞团职位
    /// </summary>
    /// <param name="position"></param>
    void ChangeDanceGroupPos(byte position);

    /// <summary>
    /// 改变舞团等级
    /// </summary>
    void ChangeDanceGroupTuanhuiBadgeAndEffect(ushort nBadge, ushort nEffect);

    /// <summary>
    /// 删除舞团
    /// </summary>
    void RemoveDanceGroup();

    /// <summary>
    /// 设置婚礼上角色状态
    /// </summary>
    /// <param name="type"></param>
    /// <param name="name"></param>
    void SetWeddingPlayerType(byte type, string name);

    void EnableMedalIcons(bool isEnable);

    void SetVIPIcon(bool bValid, ushort nLevel);

    void AddExpEffect(int exp);

    System.Collections.IEnumerator LoadEffectPartAsyn(LoveDance.Client.Common.EffectBase effectBase, ushort nEffectId, bool bShowLoading);

    void UnloadEffectSync(LoveDance.Client.Common.EffectBase effectBase);

    void UnloadPlayerTitleEffect();

    /// <summary>
    /// 加载情缘戒指
    /// </summary>
    /// <param name="weddingRingID"></param>
    System.Collections.IEnumerator LoadWeddingRingAsync(uint weddingRingID);

    void ShowSevenColor(uint suitID);

    void SetSevenColor(bool show);
    void SetParticleQueue(int offset);
}
