/*
 * Moves a rigidbody with its own ground lock and jump cycle in place of constant gravity. MoveHor
 * turns input and the current yaw into a push that FixedUpdate applies with drag and a speed cap.
 * When m_lockToGround is set, Run steps by Time.deltaTime through grounded (gravity off, snapped
 * to the floor), rising after Jump, hovering at the peak for m_jumpDuration, and falling until a
 * downward ray finds the floor. Awake does nothing, so state is reset and gravity switched off
 * only when Init is called.
 */
using UnityEngine;

[System.Serializable]
public class BelvevexMovable : MonoBehaviour {
	
	public float m_maxVelo;
	
	public float m_movForce;
	public float m_rotRate;
	public float m_tiltRate;
	
	public float m_tiltLimit = 70;
	public float m_tiltUpLimit = 20;
	public float m_dragCoeff = 0.5f;
	
	public bool m_lockToGround;
	public float m_lockHeight;
	
	public float m_jumpForce;
	public float m_jumpHeight = 5;
	public float m_jumpDuration = 3;
	
	
	/// <summary>
	/// Acceleration written by MoveHor; FixedUpdate trims it in place at the speed cap, so the
	/// trimmed part stays gone until the next MoveHor.
	/// </summary>
	protected Vector3 m_vecMovForce;
	
	protected float m_currDrag;
	
	protected float m_rotationY;
	protected float m_rotationV;
	
	protected float m_jumpStartHeight;
	protected float m_jumpEndHeight;
	
	protected bool m_limitVelo = true;
	protected bool m_directVelo = false;
	
	protected bool m_grounded = true;
	protected bool m_jumping = false;
	protected bool m_lockJump = false;
	
	//animation
	protected float m_jumpElapsed;
	/// <summary>
	/// Largest gap above the floor that Run snaps down to while grounded; a bigger gap, as when
	/// walking off a ledge, starts a fall.
	/// </summary>
	protected float m_maxSmoothTransHeight = 1;
	
	public virtual void Awake()
	{
	}
	
	public virtual void Init()
	{
		m_limitVelo = true;
		m_grounded = true;
		
		m_lockJump = false;
		m_jumping = false;
		rigidbody.useGravity = false;
		
		m_jumpElapsed = 0;
		m_rotationY = 0;
		m_rotationV = 0;
		m_jumpStartHeight = 0;
		m_jumpEndHeight = 30;
		
		m_currDrag = m_dragCoeff;

		rigidbody.velocity = Vector3.zero;
		m_vecMovForce = Vector3.zero;
	}
	
	public virtual void Run()
	{
		if(m_lockToGround)
		{
			if(m_grounded){
				
				RaycastHit hit = new RaycastHit();

				int layerMask = 1 << LayerMask.NameToLayer("StageCollider");
				layerMask += 1 << LayerMask.NameToLayer("StageObject");
				
				// The hit result is not checked: with no floor within 100 units, hit.point keeps
				// its default zero and the target height becomes m_lockHeight; LockToGround does
				// the same.
				Physics.Raycast(transform.position, Vector3.down, out hit, 100, layerMask);
				
				float heightDelta = 0;
				
				var y = hit.point.y + m_lockHeight;
				heightDelta = transform.position.y - y;
				
				// Example with m_lockHeight 1 over a floor at 0: y 2.5 gives 1.5 and starts a
				// fall; y 1.4 gives 0.4 and snaps to 1. Any negative gap snaps up.
				if(heightDelta > m_maxSmoothTransHeight){
					m_grounded = false;
					rigidbody.useGravity = true;
				}
				else if(heightDelta != 0){
					var v = transform.position;
					v.y = y;
					transform.position = v;
					
					var v1 = rigidbody.velocity;
					v1.y = 0;
					rigidbody.velocity = v1;
				}
			}
			else if(m_lockJump)
			{
		        m_jumpElapsed+=Time.deltaTime;
		        
		        // Leaving the hover zeroes vertical velocity so the fall starts from rest under
		        // gravity.
		        if(m_jumpElapsed >= m_jumpDuration){
					m_lockJump = false;
					rigidbody.useGravity = true;
					
					var v1 = rigidbody.velocity;
					v1.y = 0;
					rigidbody.velocity = v1;
				}
				else{
					var y = m_jumpEndHeight;
					var v = transform.position;
					v.y = y;
					transform.position = v;
				}
			}
			else {
				// The rise ends at m_jumpEndHeight: the body is pinned there and the hover timer
				// starts.
				if(transform.position.y >= m_jumpEndHeight && m_jumping){
					var v = transform.position;
					v.y = m_jumpEndHeight;
					transform.position = v;
					
					var v1 = rigidbody.velocity;
					v1.y = 0;
					rigidbody.velocity = v1;
					
					m_lockJump = true;
					m_jumping = false;
					rigidbody.useGravity = false;
					m_jumpElapsed = 0;
				}
				//down
				if(rigidbody.velocity.y < 0)
				{
					RaycastHit hit = new RaycastHit();
		
					int layerMask = 1 << LayerMask.NameToLayer("StageCollider");
					layerMask += 1 << LayerMask.NameToLayer("StageObject");
					bool bFloor = Physics.Raycast(transform.position, Vector3.down, out hit, 20, layerMask);
					
					// Landing is called before m_grounded is set, so an override still sees the
					// airborne state.
					if(bFloor && transform.position.y <= hit.point.y + m_lockHeight)
					{
						var y = hit.point.y + m_lockHeight;
						var v = transform.position;
						v.y = y;
						transform.position = v;
						
						var v1 = rigidbody.velocity;
						v1.y = 0;
						rigidbody.velocity = v1;
						
						Landing();
						
						m_grounded = true;
						m_jumping = false;
						rigidbody.useGravity = false;
					}
				}
			}
		}
	}

	//physics
	public virtual void FixedUpdate()
	{
		var velo = rigidbody.velocity;
		velo.y = 0;
		var moveDir = velo.normalized;
		var speed = velo.magnitude;
		
		// Over the speed cap, the push part along the current direction is removed so the body can
		// still turn but not speed up.
		if(m_limitVelo && speed > m_maxVelo){
			// Example: moving along +x above the cap with push (5,0,3), the dot is 5 and the push
			// becomes (0,0,3).
			var f = Vector3.Dot(m_vecMovForce, moveDir);
			
			m_vecMovForce -= moveDir * f;
		}
		
		
		if(!m_directVelo){
			rigidbody.AddForce(-velo * m_currDrag, ForceMode.Acceleration);
			rigidbody.AddForce(m_vecMovForce, ForceMode.Acceleration);
		}
		
		// In direct mode horizontal velocity is cleared every step and the push is added as a
		// velocity change, so m_vecMovForce becomes the horizontal velocity itself.
		if(m_directVelo){
			rigidbody.velocity = new Vector3(0, rigidbody.velocity.y, 0);
			
			rigidbody.AddForce(m_vecMovForce, ForceMode.VelocityChange);
		}
	}
	
	//----------------------------------	
	public virtual void MoveHor(float movFwd, float movSide)
	{
		var moveDir = Vector3.zero;
		
		var yRad = transform.localEulerAngles.y/180 * 3.1415926535f;
		
		// Rotates the input by yaw: movFwd goes along the local forward (sin y, cos y) and movSide
		// along the local right (cos y, -sin y); input (1,1) is not normalized and gives length
		// 1.41.
		moveDir.z = Mathf.Cos(yRad) * movFwd + Mathf.Sin(-yRad) * movSide;
		moveDir.x = Mathf.Sin(yRad) * movFwd + Mathf.Cos(-yRad) * movSide;
                     
		m_vecMovForce = moveDir * m_movForce;
	}
	public virtual void RotateY(float rot)
	{
		var rotY = rot * m_rotRate * Time.smoothDeltaTime;
		
		var y = transform.localEulerAngles.y + rotY;
		Vector3 _v = transform.localEulerAngles; _v.y = y; transform.localEulerAngles = _v;
		m_rotationY = transform.localEulerAngles.y;
	}
	public virtual void RotateV(float rot)
	{
		// Pitch accumulates in m_rotationV rather than being read back, so the clamp works on
		// signed degrees.
		m_rotationV += rot * m_tiltRate * Time.smoothDeltaTime;
		if(m_rotationV < -m_tiltLimit)
			m_rotationV = -m_tiltLimit;
		else if(m_rotationV > m_tiltLimit)
			m_rotationV = m_tiltLimit;
			
		
		var x = m_rotationV;
		Vector3 _v = transform.localEulerAngles; _v.x = x; transform.localEulerAngles = _v;
	}
	
	public virtual void Jump()
	{
		if(!m_grounded)
			return;
			
		m_grounded = false;
		m_jumping = true;
		rigidbody.useGravity = true;
			
		m_jumpStartHeight = transform.position.y;
		m_jumpEndHeight = transform.position.y + m_jumpHeight;
		
		// Added once with ForceMode.Acceleration, this changes velocity by m_jumpForce times one
		// physics step; Run then stops the rise at m_jumpEndHeight.
		rigidbody.AddForce(Vector3.up * m_jumpForce, ForceMode.Acceleration);
	}
	public virtual void LockToGround()
	{
		m_lockToGround = true;
		m_grounded = true;
		
		RaycastHit hit = new RaycastHit();
	
		int layerMask = 1 << LayerMask.NameToLayer("StageCollider");
		layerMask += 1 << LayerMask.NameToLayer("StageObject");
		Physics.Raycast(transform.position, Vector3.down, out hit, 100, layerMask);
		
		var y = hit.point.y + m_lockHeight;
		var v = transform.position;
		v.y = y;
		transform.position = v;
	}
	//----------------------------------	
	protected virtual void Landing()
	{
	}
	
	//----------------------------------	
	public virtual float GetRotationY() {return m_rotationY;}
	public virtual float GetRotationV() {return m_rotationV;}
	
	public virtual void SetLimitVelo(bool limit) {m_limitVelo = limit;}
	public virtual void SetDirectVelo(bool direct) {m_directVelo = direct;}
	
	public virtual float GetJumpRelHeight(){	
		// Example: start 2, end 7, y 4.5 gives 0.5; it reads 1 while hovering and drops as the
		// body falls.
		return m_grounded ? 0 : (transform.position.y - m_jumpStartHeight) / (m_jumpEndHeight - m_jumpStartHeight);
	}
	
	public virtual void Main()
	{
		return;
	}
}
