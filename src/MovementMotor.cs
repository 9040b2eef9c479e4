/*
 * Base for character motors. The two public direction fields are the shared input, subclasses
 * implement auto-move, following and speed change, and the base adds IsMoving and overloads that
 * fill in defaults.
 */
using UnityEngine;

/// <summary>
/// 角色移动的驱动：给出移动方向和朝向，或自动走到目标点、跟随目标
/// </summary>
public abstract class MovementMotor : MonoBehaviour
{
	public delegate void OnFinished();

	/// <summary>
	/// 移动方向（世界坐标），为零时不移动
	/// </summary>
	[HideInInspector]
	public Vector3 movementDirection;

	/// <summary>
	/// 朝向，为零时朝移动方向
	/// </summary>
	[HideInInspector]
	public Vector3 facingDirection;

	/// <summary>
	/// 自动移动到达目标时的回调
	/// </summary>
	protected OnFinished onFinished;

	/// <summary>
	/// 自动移动被取消时的回调
	/// </summary>
	protected OnFinished onCancle;

	public virtual bool IsMoving
	{
		// True for any non-zero direction, whatever its length. Subclasses may override it.
		get { return movementDirection != Vector3.zero; }
	}

	/// <summary>
	/// 自动走到target，距离小于dis时停下并回调finish
	/// </summary>
	public abstract void AutoMove(Vector3 target, float dis, OnFinished finish);

	public void AutoMove(Vector3 target, float dis)
	{
		// Same move with no completion callback.
		AutoMove(target, dis, null);
	}

	public abstract void StopAutoMove();

	/// <summary>
	/// 跟随target，target为null时停止跟随
	/// </summary>
	public abstract void SetFollowTarget(Transform target, float moveDis, float stopDis, OnFinished finish);

	public void SetFollowTarget(Transform target, float moveDis, float stopDis)
	{
		SetFollowTarget(target, moveDis, stopDis, null);
	}

	public void SetFollowTarget(Transform target)
	{
		// Zero move and stop distances and no callback; what zero distances do is up to the
		// subclass.
		SetFollowTarget(target, 0f, 0f, null);
	}

	public abstract void ChangeMoveSpeed(float speed);
}
