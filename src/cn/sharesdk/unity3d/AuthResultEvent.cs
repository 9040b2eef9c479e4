using System.Collections;

namespace cn.sharesdk.unity3d
{
	/// <summary>
	/// 用于接收分享操作结果事件通知
	/// </summary>
	/// <param name="state">操作结果的状态</param>
	/// <param name="type">当前进行分享操作的平台</param>
	/// <param name="shareInfo">完成的分享参数</param>
	/// <param name="error">当出现错误时有效。发生的错误</param>
	/// <param name="end">满足此条件时为TRUE，否则为FALSE</param>
	public delegate void ShareResultEvent(ResponseState state, PlatformType type, Hashtable shareInfo, Hashtable error, bool end);

	/// <summary>
	/// 用于接收授权操作结果事件通知
	/// </summary>
	/// <param name="state">操作结果的状态</param>
	/// <param name="type">当前进行授权操作的平台</param>
	/// <param name="error">当出现错误时有效。发生的错误</param>
	public delegate void AuthResultEvent(ResponseState state, PlatformType type, Hashtable error);

	/// <summary>
	/// 用于接收获取用户资料操作结果事件通知
	/// </summary>
	/// <param name="state">操作结果的状态</param>
	/// <param name="type">当前进行操作的平台</param>
	/// <param name="userInfo">用户信息</param>
	/// <param name="error">当出现错误时有效。发生的错误</param>
	public delegate void GetUserInfoResultEvent(ResponseState state, PlatformType type, Hashtable userInfo, Hashtable error);

	/// <summary>
	/// 用于接收获取用户账户凭证操作结果事件通知
	/// </summary>
	/// <param name="state">操作结果的状态</param>
	/// <param name="type">当前进行操作的平台</param>
	/// <param name="credential">账户凭证</param>
	/// <param name="error">当出现错误时有效。发生的错误</param>
	public delegate void GetCredentialResultEvent(ResponseState state, PlatformType type, Hashtable credential, Hashtable error);

	/// <summary>
	/// 用于接收获取社交关系列表操作结果事件通知
	/// </summary>
	/// <param name="state">操作结果的状态</param>
	/// <param name="type">当前进行操作的平台</param>
	/// <param name="users">社交关系列表</param>
	/// <param name="error">当出现错误时有效。发生的错误</param>
	public delegate void GetFriendsResultEvent(ResponseState state, PlatformType type, ArrayList users, Hashtable error);
}
