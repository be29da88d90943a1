/*
 * Turns a mouse drag or a single touch into a stick vector of length at most 1, read through
 * GetStickDelta. A press inside the input area centers two GUITexture sprites on the press point,
 * or on a fixed center, and raises their alpha; while held, the offset from that point, minus a
 * dead zone, moves the inner sprite and sets the vector; release zeroes the vector and lowers the
 * alpha. Mouse and touch keep separate held flags but share the center and the vector, with the
 * touch branch writing last in each Update.
 */
using UnityEngine;

[System.Serializable]
public class BelvevexStick : MonoBehaviour {
	
	public GameObject Inner_Stick;	// The stick inside
	public GameObject Outer_Stick;	// The stick outside


	/// <summary>
	/// inputAreaMin is the lower-left corner as a screen fraction and inputAreaMax is a width and
	/// height added to it: min (0,0) and max (0.5,0.5) on 800x600 cover x 0 to 400 and y 0 to 300.
	/// </summary>
	public Vector2 inputAreaMin = new Vector2(0,0);
	public Vector2 inputAreaMax = new Vector2(1,1);
	
	public Vector2 vecSizeInner = new Vector2(48,48);
	public Vector2 vecSizeOuter = new Vector2(64,64);

	/// <summary>
	/// Pixels the inner sprite moves at full deflection.
	/// </summary>
	public float maxGraphicDelta = 25;

	public int maxDelta = 50;	// The max pixel we can go
	public int minDelta = 10;	// The min pixel before the stick moves
	
	/// <summary>
	/// Only the alpha of these colors is used.
	/// </summary>
	public Color m_activeAlpha;
	public Color m_inactiveAlpha;
	
	//--------------------------
	protected bool m_stickDown = false;	// Are we holding the mouse?
	protected Vector3 m_vecDown;
	
	//--------------------------
	protected bool m_touchDown = false;	// Are we holding the touch?
	protected Vector2 m_vecTouchDown;
	protected int m_fingerID = 0;

	
	/// <summary>
	/// Screen pixel the sprites are centered on, set at each press.
	/// </summary>
	protected Vector3 vecCenter = new Vector3(0,0,0);
	
	/// <summary>
	/// x and y lie in -1 to 1 with length at most 1; z stays 0.
	/// </summary>
	protected Vector3 m_stickVec;	// The direct vector
	
	public bool m_fixedCenter = false;
	protected Vector3 m_vecFixCenter;
	
	public virtual void Awake()
	{
		Init();
	}
	
	public virtual void Init()
	{
		m_stickVec = new Vector3(0,0,0);
		// Center of the input area in pixels, min plus half the max (a width), e.g. min (0.5,0) and
		// max (0.5,0.5) on a 800x600 screen gives (600,150). Screen size is read only here, so a
		// later resolution change keeps the old center.
		m_vecFixCenter.x = (Screen.width) * (inputAreaMin.x + inputAreaMax.x / 2f);
		m_vecFixCenter.y = (Screen.height) * (inputAreaMin.y + inputAreaMax.y / 2f);
	}
	
	public virtual void Update()
	{
		Vector3 vecDelta = new Vector3();
		float _delta = 0;
		Vector3 _nmlDelta = new Vector3();
		Vector3 _dstDelta= new Vector3();
		
		Vector3 _vecDelta = new Vector3();
		
		float _l=0, _r=0, _u=0, _d=0;
		
		// if down. Stick control.
		if(m_stickDown == true)
		{
			if(Input.GetMouseButtonUp(0) == true){
				m_stickDown = false;
				// Release only resets the vector and alpha; the inner sprite stays where it was
				// until the next press moves it.
				m_stickVec = new Vector3();
				
				var innerColor = Inner_Stick.guiTexture.color;
				innerColor.a = m_inactiveAlpha.a;
				Inner_Stick.guiTexture.color = innerColor;
				
				var outerColor = Outer_Stick.guiTexture.color;
				outerColor.a = m_inactiveAlpha.a;
				Outer_Stick.guiTexture.color = outerColor;
			}
			else{
				vecDelta = Input.mousePosition - m_vecDown;
				
				// Example with minDelta 10 and maxDelta 50: a 35 pixel drag gives 25 and a stick
				// length of 0.5, moving the inner sprite 12.5 pixels with the default
				// maxGraphicDelta; 8 pixels gives 0 and 80 pixels clamps to 1.
				_delta = Mathf.Clamp(vecDelta.magnitude - minDelta, 0, maxDelta);
				_nmlDelta = vecDelta.normalized;
				
				m_stickVec = _nmlDelta * (_delta/maxDelta);
				_dstDelta = m_stickVec * maxGraphicDelta;
				
				var innerInset = Inner_Stick.guiTexture.pixelInset;
				innerInset.x = vecCenter.x - vecSizeInner.x / 2 + _dstDelta.x;
				innerInset.y = vecCenter.y - vecSizeInner.y / 2 + _dstDelta.y;
				Inner_Stick.guiTexture.pixelInset = innerInset;
			}
		}
		else if(Input.GetMouseButtonDown(0) == true)
		{
			// Check if this touch is in our active area.
			var _v = Input.mousePosition;
			_l = (Screen.width) * inputAreaMin.x;
			_r = (Screen.width) * inputAreaMax.x + _l;
			
			_d = (Screen.height) * inputAreaMin.y;
			_u = (Screen.height) * inputAreaMax.y + _d;
			
			if(!(_v.x < _l || _v.x > _r || _v.y < _d || _v.y > _u))
			{
				m_stickDown = true;
				
				// With a fixed center the offset is measured from that center, so the stick can
				// read non-zero on the first held frame.
				if(m_fixedCenter) {
					vecCenter = m_vecFixCenter;
					m_vecDown = m_vecFixCenter;
				}
				else {
					vecCenter = _v;
					m_vecDown = _v;
				}
					
				// pixelInset's x and y are its lower-left corner, so half the size is subtracted
				// to center each sprite on vecCenter.
				var innerInset = Inner_Stick.guiTexture.pixelInset;
				innerInset.x = vecCenter.x - vecSizeInner.x/2;
				innerInset.y = vecCenter.y - vecSizeInner.y/2;
				Inner_Stick.guiTexture.pixelInset = innerInset;
				var outerInset = Outer_Stick.guiTexture.pixelInset;
				outerInset.x = vecCenter.x - vecSizeOuter.x/2;
				outerInset.y = vecCenter.y - vecSizeOuter.y/2;
				Outer_Stick.guiTexture.pixelInset = outerInset;
				var innerColor = Inner_Stick.guiTexture.color;
				innerColor.a = m_activeAlpha.a;
				Inner_Stick.guiTexture.color = innerColor;
				
				var outerColor = Outer_Stick.guiTexture.color;
				outerColor.a = m_activeAlpha.a;
				Outer_Stick.guiTexture.color = outerColor;
			}
		}
		
		// if down. Stick control.
		if(m_touchDown == true)
		{
			var _findRes = false;
			var _findTouch = new Touch();
			foreach(var touch in Input.touches){
				if(touch.fingerId == m_fingerID){
					_findTouch = touch;
					// An Ended or Canceled touch releases the stick.
					if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
						_findRes = true;
						// -10 matches no finger, so the released finger is not found again.
						m_fingerID= -10;
						break;
					}
				}
			}
			
			if(_findRes)
			{
				m_touchDown = false;
				m_stickVec = new Vector3();
				var innerColor = Inner_Stick.guiTexture.color;
				innerColor.a = m_inactiveAlpha.a;
				Inner_Stick.guiTexture.color = innerColor;
				
				var outerColor = Outer_Stick.guiTexture.color;
				outerColor.a = m_inactiveAlpha.a;
				Outer_Stick.guiTexture.color = outerColor;
			}
			else{
				// Touch positions are Vector2, so only x and y of the stored press point take
				// part.
				_vecDelta = _findTouch.position - m_vecTouchDown;
				
				_delta = Mathf.Clamp(_vecDelta.magnitude - minDelta , 0, maxDelta);
				_nmlDelta = _vecDelta.normalized;
				_dstDelta = _nmlDelta * (_delta/maxDelta);
				m_stickVec.x = _dstDelta.x;
				m_stickVec.y = _dstDelta.y;
				
				_dstDelta = m_stickVec * maxGraphicDelta;
				
				var innerInset = Inner_Stick.guiTexture.pixelInset;
				innerInset.x = vecCenter.x - vecSizeInner.x / 2 + _dstDelta.x;
				innerInset.y = vecCenter.y - vecSizeInner.y / 2 + _dstDelta.y;
				Inner_Stick.guiTexture.pixelInset = innerInset;
			}
		}
		else{
			// Check if this touch is in our active area.
			foreach(var touch in Input.touches){
				// Only a touch in its Began phase can take the stick, and the first one inside the
				// area wins.
				if(touch.phase == TouchPhase.Began){
					var _v = touch.position;
					_l = (Screen.width) * inputAreaMin.x;
					_r = (Screen.width) * inputAreaMax.x + _l;
					
					_d = (Screen.height) * inputAreaMin.y;
					_u = (Screen.height) * inputAreaMax.y + _d;
					
					if(_v.x < _l || _v.x > _r || _v.y < _d || _v.y > _u){
						continue;
					}
					else{
						m_touchDown = true;
						
						if(m_fixedCenter){
							vecCenter = m_vecFixCenter;
							m_vecTouchDown = m_vecFixCenter;
						}
						else{
							vecCenter = _v;
							m_vecTouchDown = _v;
						}
							
						
						var innerInset = Inner_Stick.guiTexture.pixelInset;
						innerInset.x = vecCenter.x - vecSizeInner.x/2;
						innerInset.y = vecCenter.y - vecSizeInner.y/2;
						Inner_Stick.guiTexture.pixelInset = innerInset;
						var outerInset = Outer_Stick.guiTexture.pixelInset;
						outerInset.x = vecCenter.x - vecSizeOuter.x/2;
						outerInset.y = vecCenter.y - vecSizeOuter.y/2;
						Outer_Stick.guiTexture.pixelInset = outerInset;
						var innerColor = Inner_Stick.guiTexture.color;
						innerColor.a = m_activeAlpha.a;
						Inner_Stick.guiTexture.color = innerColor;
						
						var outerColor = Outer_Stick.guiTexture.color;
						outerColor.a = m_activeAlpha.a;
						Outer_Stick.guiTexture.color = outerColor;
						// The finger is remembered so later frames follow that touch among
						// several.
						m_fingerID = touch.fingerId;
						break;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Returns the value from the latest Update, zero while nothing holds the stick.
	/// </summary>
	public virtual Vector3 GetStickDelta()
	{
		return m_stickVec;
	}
	
	public virtual void Main()
	{
		return;
	}
}
