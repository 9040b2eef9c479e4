/*
 * Steers a Rigidbody character by pushing its velocity toward a chosen direction times
 * m_WalkingSpeed, and turns it to face that way. Update tracks auto-move toward a target point on
 * the character's own height and ends it within m_Distance. FixedUpdate then applies force from
 * the auto-move direction, from snapping to a followed transform, or from movementDirection.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class PlayerMovementMotor : MovementMotor
{	
	public float		m_WalkingSpeed = 1.5f;
	public float		m_WalkingSnappyness = 50f;
	public float		m_TurningSmoothing = 0.25f;
	
	public bool 		m_AutoMove=false;
	private float		m_Distance;
	
	private Vector3		m_DeltaVelocity = Vector3.zero;
	private Vector3		m_TargetPos = Vector3.zero;
	private Vector3   	m_AutoMoveDir = Vector3.zero;
	
	private bool		m_bFollowTarget = false;		// 是否跟随目标
	private Transform   m_TransTarget = null;			// 被跟随的目标

	private float		m_fOrgMoveSpeed;				// 原始的速度
	
	public override bool IsMoving{
		get{
			return m_DeltaVelocity.sqrMagnitude>0.0001f && mTempMoveDir!=Vector3.zero;
		}
	}
	
	private Transform 	mTrans;
	private Vector3		mTempPos = Vector3.zero;
	private Vector3     mTempMoveDir = Vector3.zero;
	private Vector3     mTempFaceDir = Vector3.zero;
	
	void Awake() {
		mTrans = transform;
		// Turns off collisions between objects that are both on layer 0.
		Physics.IgnoreLayerCollision(0,0);
		// This stored starting speed is the lower bound used by ChangeMoveSpeed.
		m_fOrgMoveSpeed = m_WalkingSpeed;
	}
	
	void Update()
	{
		if(m_AutoMove)
		{
			mTempPos = m_TargetPos;
			mTempPos.y = mTrans.position.y;
				
			m_AutoMoveDir = mTempPos - mTrans.position;

			float dis = m_AutoMoveDir.magnitude;

			// With the target 5 units away and m_Distance 1, the character keeps walking along the
			// unit direction. At 1 unit or less, auto-move ends and onFinished fires.
			if(dis - m_Distance>float.Epsilon)
			{
				m_AutoMoveDir = m_AutoMoveDir/dis;
			}
			else
			{
				m_AutoMove = false;
				
				m_AutoMoveDir = Vector3.zero;
				
				if(onFinished!=null)
				{
					onFinished();
				}
			}
		}
	}

	void FixedUpdate() {
		mTempMoveDir = Vector3.zero;
		
		if(m_AutoMove)
		{
			mTempMoveDir = m_AutoMoveDir;
			
			movementDirection = m_AutoMoveDir;
		}
		else
		{
			if(m_bFollowTarget)
			{
				// Following copies the target's pose directly and leaves mTempMoveDir zero, so the
				// force below only brakes any existing velocity.
				mTrans.position = m_TransTarget.position;
				mTrans.rotation = m_TransTarget.rotation;
			}
			else
			{
				mTempMoveDir = movementDirection;
			}
		}
		
		// Force grows with the gap to the desired velocity. Starting at rest with speed 1.5 and
		// snappiness 50, the first push is 75 units/s².
		m_DeltaVelocity = mTempMoveDir * m_WalkingSpeed - rigidbody.velocity;
		
		if (rigidbody.useGravity)
		{
			Vector3 temp = m_DeltaVelocity;
			// With gravity on, the vertical part is dropped so falling is not resisted.
			temp.y = 0.0f;
			m_DeltaVelocity = temp;
		}

		rigidbody.AddForce(m_DeltaVelocity * m_WalkingSnappyness, ForceMode.Acceleration);
		
		mTempFaceDir = facingDirection;
		if(mTempFaceDir==Vector3.zero){
			mTempFaceDir = mTempMoveDir;
		}
		
		if (mTempFaceDir == Vector3.zero) {
			if(!rigidbody.isKinematic){
				rigidbody.angularVelocity = Vector3.zero;
			}
		}
		else {
			// This signed yaw angle, scaled by m_TurningSmoothing, sets the spin rate about the up
			// axis.
			float angle = AngleAroundAxis(mTrans.forward, mTempFaceDir, Vector3.up);
			if(!rigidbody.isKinematic){
				rigidbody.angularVelocity = Vector3.up * angle * m_TurningSmoothing;
			}
		}	
	}
	
	float AngleAroundAxis (Vector3 dirA, Vector3 dirB, Vector3 axis) {
		// Project A and B onto the plane orthogonal target axis
		dirA = dirA - Vector3.Project(dirA, axis);
		dirB = dirB - Vector3.Project(dirB, axis);

		// Find (positive) angle between A and B
		float angle = Vector3.Angle(dirA, dirB);

		// Return angle multiplied with 1 or -1
		return angle * (Vector3.Dot(axis, Vector3.Cross(dirA, dirB)) < 0.0f ? -1.0f : 1.0f);
	}
	
	public override void AutoMove(Vector3 target,float dis, OnFinished finish)
	{
		m_AutoMove = true;
		m_TargetPos = target;
		onFinished = finish;
		m_Distance = dis;
	}
	
	public override void StopAutoMove()
	{
		m_AutoMove = false;
		
		m_TargetPos = Vector3.zero;
		m_Distance = 0;
		
		// onFinished is cleared before onCancle runs, so a cancelled move never reports finishing.
		onFinished = null;
		
		if(onCancle!=null)
		{
			onCancle();
		}
		onCancle = null;
	}

	public override void SetFollowTarget(Transform target, float moveDis, float stopDis, OnFinished finish)
	{
		if(target!=null)
		{
			m_bFollowTarget = true;
			m_TransTarget = target;
		}
		else
		{
			m_bFollowTarget = false;
			m_TransTarget = null;
		}
	}

	public override void ChangeMoveSpeed(float speed)
	{
		m_WalkingSpeed = speed;
		// The speed never drops below the starting speed, so 1.0 with a starting speed of 1.5
		// gives 1.5.
		if(m_WalkingSpeed<=m_fOrgMoveSpeed)
		{
			m_WalkingSpeed = m_fOrgMoveSpeed;
		}
	}

}
