/*
 * Turns each frame's touch or mouse input into one shared set of results. It fills a fixed
 * five-slot touch array, copies each on-screen pad's vector and the optional edge scroller's
 * vector, and sets tap, double-tap and held-down flags, including whether a tap landed in the left
 * or right screen region. Awake makes the last-awakened component the shared instance and runs
 * Init, which must finish before Update drives Run. The static getters read that shared instance's
 * results for the current frame.
 */
using UnityEngine;
using System;

[Serializable]
public class BelvevexInput : MonoBehaviour {
	public GameObject[] m_stick;
	public BelvevexEdgeScroller m_edgeScroller;
	public Camera m_GUICamera;

	/// <summary>
	/// Longest time, in seconds, between press and release for the release to count as a tap.
	/// </summary>
	public float m_tapInterval; // seconds
	/// <summary>
	/// Shared instance that every static getter and Update go through; assigned in Awake.
	/// </summary>
	protected static BelvevexInput m_instance;

	protected int m_stickCount;
	protected bool[] m_stickDown;
	protected Vector2[] m_stickVec;
	protected Vector2 m_edgeVec;
	protected bool m_tap;
	protected float m_tapStartTime;
	protected Vector3 m_vecTap;
	protected int m_tapTouchID;

	// double tap
	protected bool m_bLTap;			// flag
	protected bool m_bLDblTapDown;	// flag
	/// <summary>
	/// Rect in screen fractions: x and y are the left and bottom offsets, and width and height are
	/// added to them. The default (0,0,0.4,0.4) on a 1000x500 screen covers x 0..400 and y 0..200.
	/// </summary>
	public	Rect m_vecLTapArea;
	protected bool m_bRTap;			// flag
	protected bool m_bRDblTapDown;	// flag
	/// <summary>
	/// The right edge is computed as width plus x, so the default (0.6,0,1,0.4) spans x from 0.6 to
	/// 1.6 screen widths, which reaches past the right edge of the screen.
	/// </summary>
	public 	Rect m_vecRTapArea;
	public float m_dblTapInterval=0.2f;	// seconds
	/// <summary>
	/// Release time of the last completed tap. A press or release within m_dblTapInterval of it
	/// sets m_bDblTap.
	/// </summary>
	protected float  m_lastTapTime;		// seconds
	protected bool	m_bDblTap;		// flag
	protected bool	m_bDown;
	protected bool [] m_bButtonDown;

	protected BelvevexPad[] m_scrStick;
	protected bool m_bUseTouch;
	protected bool m_bFire;

	[Serializable]
	public class  BelvevexTouch{
		public int fingerId;
		public eTouchPhase phase;
		public Vector2 position;		

		public BelvevexTouch(){
			fingerId = -1;
			phase = eTouchPhase.NONE;
			position = new Vector2( 0, 0 );
		}		
	}	
	protected BelvevexTouch[] m_touches;	

	/// <summary>
	/// Defaults set at construction; serialized inspector values for the public fields replace them
	/// afterwards.
	/// </summary>
	public BelvevexInput(){
		m_tapInterval = 0.2f;
		m_vecLTapArea = new Rect( 0, 0, 0.4f, 0.4f );
		m_vecRTapArea = new Rect( 0.6f, 0, 1, 0.4f );
	}

	public static BelvevexInput Instance(){
		// Only logs; it returns null when no Awake has run yet.
		if( !m_instance ) Debug.Log("no instance.. creating");
		return m_instance;
	}
	public virtual void Awake(){
		m_instance = this;
		Init();
	}

	/// <summary>
	/// Every m_stick entry must carry a BelvevexPad, or Run throws when it reads the pad vector.
	/// </summary>
	public virtual void Init () {
		// stick count
		m_stickCount = m_stick.Length;
		m_scrStick = new BelvevexPad[m_stickCount];
		m_stickDown = new bool[m_stickCount]; 
		m_stickVec = new Vector2[m_stickCount];
		for( int i = 0; i < m_stickCount; i++ ){
			m_stickVec[i] = new Vector2( 0, 0 );
			m_stickDown[i] = false;
			m_scrStick[i] = (BelvevexPad)m_stick[i].GetComponent(typeof(BelvevexPad));
		}

		// init touches
		m_touches = new BelvevexTouch[5];
		for( int t = 0; t < m_touches.Length; t++ ) m_touches[t] = new BelvevexTouch();


		// Touch mode is used only on iPhone and Android players; elsewhere the mouse drives slot
		// 0.
		if( Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android ){
			m_bUseTouch = true;
			Input.multiTouchEnabled = true;
		}
		else m_bUseTouch = false; 

		// Falls back to the main camera when none is assigned.
		if( !m_GUICamera ) m_GUICamera = Camera.mainCamera;
	}
	public virtual void Update () {	
		// Calls Run on the shared instance, so every enabled component drives the last-awakened
		// instance once per frame.
		m_instance.Run();
	}
	protected virtual void Run () {

		// update touches
		if( m_bUseTouch ){
			// Slot i mirrors Input.touches[i]. Began maps to DOWN, Ended or Canceled to UP, and
			// Moved or Stationary to MOVE. Slots past the current touch count are reset to NONE
			// with fingerId -1.
			for( int tCnt = 0; tCnt < 5; tCnt++ ){
				if( tCnt < Input.touches.Length ){
					m_touches[tCnt].position = Input.touches[tCnt].position;
					m_touches[tCnt].fingerId = Input.touches[tCnt].fingerId;					
					TouchPhase phase = Input.touches[tCnt].phase;
					if( phase == TouchPhase.Began ) m_touches[tCnt].phase = eTouchPhase.DOWN;
					else if( phase == TouchPhase.Canceled || phase == TouchPhase.Ended ) m_touches[tCnt].phase = eTouchPhase.UP;
					else if( phase == TouchPhase.Moved || phase == TouchPhase.Stationary ) m_touches[tCnt].phase = eTouchPhase.MOVE;
					else{}
				}
				else{
					m_touches[tCnt].phase = eTouchPhase.NONE;
					m_touches[tCnt].fingerId = -1;
				}
			}
		}
		else{
			// Only slot 0 is written. It is DOWN on the press frame, MOVE while held and UP on the
			// release frame; otherwise it is NONE with fingerId -1.
			m_touches[0].position = Input.mousePosition;
			m_touches[0].fingerId = 0;
			if( Input.GetMouseButtonDown(0) ) m_touches[0].phase = eTouchPhase.DOWN;
			else if( Input.GetMouseButton(0) ) m_touches[0].phase = eTouchPhase.MOVE;
			else if( Input.GetMouseButtonUp(0) ) m_touches[0].phase = eTouchPhase.UP;
			else{
				m_touches[0].fingerId = -1;
				m_touches[0].phase = eTouchPhase.NONE;
			}
			m_touches[0].position = Input.mousePosition;
		}

		// make stick vec
		float fLeftSide;
		float fRightSide;
		float fBottomSide;
		float fTopSide;
		for( int i = 0; i < m_stickCount; i++ ) m_stickVec[i] = m_scrStick[i].GetPadVec();
			

		// make edge vec
		if( m_edgeScroller ) m_edgeVec = m_edgeScroller.GetScrollVec();		

		// tap
		m_bLTap = m_tap = m_bRTap = m_bDown = m_bDblTap = false;
		bool bPress = false; bool bRelease = false;
		Touch tt = new Touch();
		// A Began touch becomes the tracked tap finger, and the last Began touch in the array
		// wins. An Ended touch counts as a release only if its fingerId matches the tracked one.
		// tt keeps that touch for its position.
		foreach ( Touch t in Input.touches ){
			if( t.phase == TouchPhase.Began){
				m_tapTouchID = t.fingerId;		
				tt = t;
				bPress = true;
			}
			else if(  t.phase == TouchPhase.Ended && m_tapTouchID == t.fingerId ){				
				bRelease = true;	
				tt = t;	
			}
		}

		// A press starts the tap timer. It is a double tap if it comes within m_dblTapInterval of
		// the last tap: last tap at 3.00 s and press at 3.15 s with a 0.2 s interval gives a
		// double tap.
		if( Input.GetMouseButtonDown(0) || bPress ) { // began
			m_bDown = true;
			m_tapStartTime = Time.time;

			// dbl tap
			if( Time.time - m_lastTapTime <= m_dblTapInterval ){
				m_bDblTap = true;	// flag
				// Uses the mouse position by default; a touch press replaces it with the touch
				// position.
				m_vecTap = Input.mousePosition;
				if( bPress ) m_vecTap = tt.position;
				fLeftSide = Screen.width * m_vecLTapArea.x; fRightSide = Screen.width * m_vecLTapArea.width + fLeftSide;				
				fBottomSide = Screen.height * m_vecLTapArea.y;	fTopSide= Screen.height * m_vecLTapArea.height + fBottomSide;
				// Bounds include both x edges and the top edge but exclude the bottom edge.
				if( m_vecTap.x >= fLeftSide && m_vecTap.x <= fRightSide && m_vecTap.y > fBottomSide && m_vecTap.y <= fTopSide )
					m_bLDblTapDown = true;

				fLeftSide = Screen.width * m_vecRTapArea.x; fRightSide = Screen.width * m_vecRTapArea.width + fLeftSide;				
				fBottomSide = Screen.height * m_vecRTapArea.y;	fTopSide= Screen.height * m_vecRTapArea.height + fBottomSide;
				if( m_vecTap.x >= fLeftSide && m_vecTap.x <= fRightSide && m_vecTap.y > fBottomSide && m_vecTap.y <= fTopSide )
					m_bRDblTapDown = true;		
			}
		}

		if( Input.GetMouseButtonUp(0) || bRelease ) { //end				
			m_bDown = false;		
			// Any release ends the held double-tap state for both regions.
			m_bLDblTapDown = false;
			m_bRDblTapDown = false;
			// dbl tap
			if( Time.time - m_lastTapTime <= m_dblTapInterval ) m_bDblTap = true;	// flag

			// Press at 1.00 s and release at 1.15 s with a 0.2 s interval gives a tap; a release
			// at 1.30 s gives no tap, though m_bDown is still cleared.
			if( Time.time - m_tapStartTime <= m_tapInterval ){
				m_tap = true;
				// Only completed taps move m_lastTapTime.
				m_lastTapTime = Time.time;

				// calc tap vec
				m_vecTap = Input.mousePosition;
				if( bRelease ) m_vecTap = tt.position;

				// check LTap
				fLeftSide = Screen.width * m_vecLTapArea.x; fRightSide = Screen.width * m_vecLTapArea.width + fLeftSide;				
				fBottomSide = Screen.height * m_vecLTapArea.y;	fTopSide= Screen.height * m_vecLTapArea.height + fBottomSide;
				if( m_vecTap.x >= fLeftSide && m_vecTap.x <= fRightSide && m_vecTap.y > fBottomSide && m_vecTap.y <= fTopSide )
					m_bLTap = true;

				// check RTap
				fLeftSide = Screen.width * m_vecRTapArea.x; fRightSide = Screen.width * m_vecRTapArea.width + fLeftSide;				
				fBottomSide = Screen.height * m_vecRTapArea.y;	fTopSide= Screen.height * m_vecRTapArea.height + fBottomSide;					
				if( m_vecTap.x >= fLeftSide && m_vecTap.x <= fRightSide && m_vecTap.y > fBottomSide && m_vecTap.y <= fTopSide )
					m_bRTap = true;
			}			
		}
	}
	public static Camera GetCamera(){ return Instance().m_GUICamera; }
	public static bool UseTouch() { return Instance().m_bUseTouch; }	
	public static BelvevexTouch[] GetTouches() { return Instance().m_touches; }	
	/// <summary>
	/// Widens the stored Vector2 to a Vector3 with z = 0. index must be below the m_stick length.
	/// </summary>
	public static Vector3 GetStickVec( int index ) { return Instance().m_stickVec[index]; }
	public static Vector2 GetEdgeVec() { return Instance().m_edgeVec; }	
	public static bool GetTap() { return Instance().m_tap; }	
	public static Vector3 GetTapVec() { return Instance().m_vecTap; }
	
	public static bool GetLTap() { return Instance().m_bLTap; }
	public static bool GetRTap() { return Instance().m_bRTap; }
	public static bool GetLDblTapDown() { return Instance().m_bLDblTapDown; }
	public static bool GetRDblTapDown() { return Instance().m_bRDblTapDown; }	
	public static bool GetDblTap() { return Instance().m_bDblTap; }
	public static bool GetDown() { return Instance().m_bDown; }
}
