
/// <summary>
/// Shows three floating HP bars over enemy transforms. Each slot is built from a frame, a dark
/// backing, a red damage trail and a green current-HP bar. Play sets a slot's HP fraction and
/// starts a five-second display. LateUpdate then projects the matching m_enemy transform through
/// the camera, places the four pieces in HUD coordinates and calls GaugeCalc. GaugeCalc scales the
/// bars, lets the trail catch up and hides the slot when its timer runs out. Init must run before
/// Play or LateUpdate, since it allocates the per-slot arrays.
/// </summary>
[System.SerializableAttribute()]
public class dtHpGauge:UnityEngine.MonoBehaviour
{
	public virtual void  Start()
	{
		Init();
	}
	public virtual void  Init()
	{
		UnityEngine.Vector3 pos;
		int i;
		UnityEngine.Vector2 scale;
		// Every piece's depth is laid out relative to this object's own z.
		m_ofs_z=this.transform.position.z;
		// Camera.mainCamera is used only when BelvevexGame.GetMainCamera also yields nothing.
		if (((UnityEngine.Object)m_camera==null)) {
			m_camera=BelvevexGame.GetMainCamera();
			if (((UnityEngine.Object)m_camera==null)) {
				m_camera=UnityEngine.Camera.mainCamera;
			}
		}
		m_view_timer=new float[3];
		m_view_start_hp_par=new float[3];
		m_view_flg=new System.Boolean[3];
		m_hp_par=new float[3];
		i=0;
		// The slot count is fixed at 3, so each of the four inspector arrays needs at least three
		// entries.
		while ((i < 3))		{
			m_waku[i].renderer.material.color=new UnityEngine.Color(0.8f,0.8f,0.8f,1);
			m_waku_down[i].renderer.material.color=new UnityEngine.Color(0.05f,0.05f,0.05f,1);
			m_waku_now_hp[i].renderer.material.color=new UnityEngine.Color(0.1f,1,0.1f,1);
			m_waku_down_hp[i].renderer.material.color=new UnityEngine.Color(1,0.1f,0.1f,1);
			UnityEngine.Vector3 wakuPos = m_waku[i].transform.position;
			float wakuX = m_waku[i].transform.position.x + 19;
			wakuPos.x = wakuX;
			UnityEngine.Vector3 wakuNewPos = wakuPos;
			m_waku[i].transform.position = wakuNewPos;
			UnityEngine.Vector3 wakuPosZ = m_waku[i].transform.position;
			// The layers are stacked at +10, +8, +6 and +4 from the base z, with the current-HP
			// bar at the lowest offset.
			float wakuZ = 10 + m_ofs_z;
			wakuPosZ.z = wakuZ;
			UnityEngine.Vector3 wakuNewPosZ = wakuPosZ;
			m_waku[i].transform.position = wakuNewPosZ;
			UnityEngine.Vector3 downPos = m_waku_down[i].transform.position;
			float downZ = 8 + m_ofs_z;
			downPos.z = downZ;
			UnityEngine.Vector3 downNewPos = downPos;
			m_waku_down[i].transform.position = downNewPos;
			UnityEngine.Vector3 downHpPos = m_waku_down_hp[i].transform.position;
			float downHpZ = 6 + m_ofs_z;
			downHpPos.z = downHpZ;
			UnityEngine.Vector3 downHpNewPos = downHpPos;
			m_waku_down_hp[i].transform.position = downHpNewPos;
			UnityEngine.Vector3 nowHpPos = m_waku_now_hp[i].transform.position;
			float nowHpZ = 4 + m_ofs_z;
			nowHpPos.z = nowHpZ;
			UnityEngine.Vector3 nowHpNewPos = nowHpPos;
			m_waku_now_hp[i].transform.position = nowHpNewPos;
			// The trail starts full; m_hp_par entries stay 0 until Play or Reset sets them.
			m_view_start_hp_par[i]=1;
			m_view_flg[i]=false;
			m_waku[i].renderer.enabled=false;
			m_waku_down[i].renderer.enabled=false;
			m_waku_down_hp[i].renderer.enabled=false;
			m_waku_now_hp[i].renderer.enabled=false;
			i++;
		}
	}
	public virtual void  LateUpdate()
	{
		UnityEngine.Vector3 pos;
		UnityEngine.Vector3 pos2;
		UnityEngine.Vector3 pos3dw;
		int i;
		float wx;
		float wy;
		float ofs_z;
		// wx scales pixels so that the screen height spans 320 units. wy uses integer division, so
		// both 1280×720 and 1920×1080 give 1.
		wx=320f / (float)(UnityEngine.Screen.height);
		wy=(float)(UnityEngine.Screen.width / UnityEngine.Screen.height);
		i=0;
		while ((i < 3))		{
			if ((m_view_flg[i]==false)) {
				i++;
				continue;
			}
			((dtMaskPoly)((UnityEngine.Component)m_waku[i].GetComponent(typeof(dtMaskPoly)))).PolyCreate();
			((dtMaskPoly)((UnityEngine.Component)m_waku_down[i].GetComponent(typeof(dtMaskPoly)))).PolyCreate();
			((dtMaskPoly)((UnityEngine.Component)m_waku_down_hp[i].GetComponent(typeof(dtMaskPoly)))).PolyCreate();
			((dtMaskPoly)((UnityEngine.Component)m_waku_now_hp[i].GetComponent(typeof(dtMaskPoly)))).PolyCreate();
			// The anchor is 4 units above the enemy transform, projected to pixels; its z is the
			// distance in front of the camera.
			pos3dw=m_enemy[i].position;
			pos3dw.y += 4;
			pos=m_camera.WorldToScreenPoint(pos3dw);
			// A z of zero or less puts the anchor behind the camera, so the else branch hides the
			// slot's renderers instead of placing them.
			if ((pos.z > 0)) {
				m_waku[i].renderer.enabled=true;
				m_waku_down[i].renderer.enabled=true;
				m_waku_down_hp[i].renderer.enabled=true;
				m_waku_now_hp[i].renderer.enabled=true;
				// Positions are measured from the screen center. At 1280×720 with the anchor at
				// (960, 540), wx is 0.444 and wy is 1, so the frame lands at x 142.2, y 80, and
				// the other three pieces sit 19 units left of it.
				float posx=(pos.x - UnityEngine.Screen.width / 2) * wx * wy;
				UnityEngine.Vector3 wakuPosX = m_waku[i].transform.position;
				float wakuX = posx;
				wakuPosX.x = wakuX;
				UnityEngine.Vector3 wakuNewPosX = wakuPosX;
				m_waku[i].transform.position = wakuNewPosX;
				float posy=(pos.y - UnityEngine.Screen.height / 2) * wx;
				UnityEngine.Vector3 wakuPosY = m_waku[i].transform.position;
				float wakuY = posy;
				wakuPosY.y = wakuY;
				UnityEngine.Vector3 wakuNewPosY = wakuPosY;
				m_waku[i].transform.position = wakuNewPosY;
				float posx2=(pos.x - UnityEngine.Screen.width / 2) * wx * wy - 19;
				UnityEngine.Vector3 downPosX = m_waku_down[i].transform.position;
				float downX = posx2;
				downPosX.x = downX;
				UnityEngine.Vector3 downNewPosX = downPosX;
				m_waku_down[i].transform.position = downNewPosX;
				float posy2=(pos.y - UnityEngine.Screen.height / 2) * wx;
				UnityEngine.Vector3 downPosY = m_waku_down[i].transform.position;
				float downY = posy2;
				downPosY.y = downY;
				UnityEngine.Vector3 downNewPosY = downPosY;
				m_waku_down[i].transform.position = downNewPosY;
				float posx2p=(pos.x - UnityEngine.Screen.width / 2) * wx * wy - 19;
				UnityEngine.Vector3 nowHpPosX = m_waku_now_hp[i].transform.position;
				float nowHpX = posx2p;
				nowHpPosX.x = nowHpX;
				UnityEngine.Vector3 nowHpNewPosX = nowHpPosX;
				m_waku_now_hp[i].transform.position = nowHpNewPosX;
				float posy2p=(pos.y - UnityEngine.Screen.height / 2) * wx;
				UnityEngine.Vector3 nowHpPosY = m_waku_now_hp[i].transform.position;
				float nowHpY = posy2p;
				nowHpPosY.y = nowHpY;
				UnityEngine.Vector3 nowHpNewPosY = nowHpPosY;
				m_waku_now_hp[i].transform.position = nowHpNewPosY;
				float posx2w=(pos.x - UnityEngine.Screen.width / 2) * wx * wy - 19;
				UnityEngine.Vector3 downHpPosX = m_waku_down_hp[i].transform.position;
				float downHpX = posx2w;
				downHpPosX.x = downHpX;
				UnityEngine.Vector3 downHpNewPosX = downHpPosX;
				m_waku_down_hp[i].transform.position = downHpNewPosX;
				float posy2w=(pos.y - UnityEngine.Screen.height / 2) * wx;
				UnityEngine.Vector3 downHpPosY = m_waku_down_hp[i].transform.position;
				float downHpY = posy2w;
				downHpPosY.y = downHpY;
				UnityEngine.Vector3 downHpNewPosY = downHpPosY;
				m_waku_down_hp[i].transform.position = downHpNewPosY;
				// Farther enemies push the pieces back by up to 70 units: depth 250 adds 35, and
				// depth 500 or more adds the full 70.
				ofs_z=pos.z / 500;
				if ((ofs_z <= 1)) {
					
				}else{
					ofs_z=1;
				}
				ofs_z=70 * ofs_z;
				UnityEngine.Vector3 wakuPosZ = m_waku[i].transform.position;
				float wakuZ = 10 + m_ofs_z + ofs_z;
				wakuPosZ.z = wakuZ;
				UnityEngine.Vector3 wakuNewPosZ = wakuPosZ;
				m_waku[i].transform.position = wakuNewPosZ;
				UnityEngine.Vector3 downPosZ = m_waku_down[i].transform.position;
				float downZ = 8 + m_ofs_z + ofs_z;
				downPosZ.z = downZ;
				UnityEngine.Vector3 downNewPosZ = downPosZ;
				m_waku_down[i].transform.position = downNewPosZ;
				UnityEngine.Vector3 downHpPosZ = m_waku_down_hp[i].transform.position;
				float downHpZ = 6 + m_ofs_z + ofs_z;
				downHpPosZ.z = downHpZ;
				UnityEngine.Vector3 downHpNewPosZ = downHpPosZ;
				m_waku_down_hp[i].transform.position = downHpNewPosZ;
				UnityEngine.Vector3 nowHpPosZ = m_waku_now_hp[i].transform.position;
				float nowHpZ = 4 + m_ofs_z + ofs_z;
				nowHpPosZ.z = nowHpZ;
				UnityEngine.Vector3 nowHpNewPosZ = nowHpPosZ;
				m_waku_now_hp[i].transform.position = nowHpNewPosZ;
			}else{
				m_waku[i].renderer.enabled=false;
				m_waku_down[i].renderer.enabled=false;
				m_waku_down_hp[i].renderer.enabled=false;
				m_waku_now_hp[i].renderer.enabled=false;
			}
			// GaugeCalc runs even when the anchor is behind the camera, so the timer keeps
			// counting down.
			GaugeCalc(i);
			i++;
		}
	}
	public virtual void  Play(float par)
	{
		// This single-argument form always targets slot 0.
		Play(par,0);
	}
	public virtual void  Play(float par, int no)
	{
		float _temp;
		// The HP fraction is clamped to 0–1, so 1.3 becomes 1 and -0.2 becomes 0.
		if ((par <= 1)) {
			if ((par >= 0)) {
				_temp=par;
			}else{
				_temp=0;
			}
		}else{
			_temp=1;
		}
		m_hp_par[no]=_temp;
		// This gives five seconds of display. m_view_start_hp_par is left as it was, so the trail
		// begins where the last display ended.
		m_view_timer[no]=5;
		m_view_flg[no]=true;
		m_waku[no].renderer.enabled=true;
		m_waku_down[no].renderer.enabled=true;
		m_waku_down_hp[no].renderer.enabled=true;
		m_waku_now_hp[no].renderer.enabled=true;
	}
	protected virtual void  GaugeCalc(int no)
	{
		float par;
		float par2;
		float _temp2;
		float _temp3;
		float _temp4;
		float _temp5;
		float pow3dw;
		// At zero HP both bars collapse and the backing turns a lighter gray, which stays until
		// Reset restores its color.
		if ((m_hp_par[no] <= 0)) {
			_temp2=0;
			UnityEngine.Vector3 nowHpScale = m_waku_now_hp[no].transform.localScale;
			float nowHpX = _temp2;
			nowHpScale.x = nowHpX;
			UnityEngine.Vector3 nowHpNewScale = nowHpScale;
			m_waku_now_hp[no].transform.localScale = nowHpNewScale;
			_temp3=0;
			UnityEngine.Vector3 downHpScale = m_waku_down_hp[no].transform.localScale;
			float downHpX = _temp3;
			downHpScale.x = downHpX;
			UnityEngine.Vector3 downHpNewScale = downHpScale;
			m_waku_down_hp[no].transform.localScale = downHpNewScale;
			m_waku_down[no].renderer.material.color=new UnityEngine.Color(0.25f,0.25f,0.25f,1);
		}else{
			_temp4=m_view_start_hp_par[no];
			UnityEngine.Vector3 downHpScale = m_waku_down_hp[no].transform.localScale;
			float downHpX = _temp4;
			downHpScale.x = downHpX;
			UnityEngine.Vector3 downHpNewScale = downHpScale;
			m_waku_down_hp[no].transform.localScale = downHpNewScale;
			_temp5=m_hp_par[no];
			UnityEngine.Vector3 nowHpScale = m_waku_now_hp[no].transform.localScale;
			float nowHpX = _temp5;
			nowHpScale.x = nowHpX;
			UnityEngine.Vector3 nowHpNewScale = nowHpScale;
			m_waku_now_hp[no].transform.localScale = nowHpNewScale;
			// For the first two seconds the trail holds still. After that, each frame it moves a
			// fraction par of the remaining gap toward current HP, with par rising from 0 to 1.
			// Example: trail 1, HP 0.6 and timer 2.5 give par 0.5, a step of 0.2 and a trail of
			// 0.8. From timer 2 on, par is 1 and the trail snaps to HP.
			if ((m_view_timer[no] <= 3)) {
				par=3 - m_view_timer[no];
				par2=m_view_start_hp_par[no] - m_hp_par[no];
				if ((par <= 1)) {
					
				}else{
					par=1;
				}
				par2 *= par;
				m_view_start_hp_par[no] -= par2;
				pow3dw=m_view_start_hp_par[no];
				UnityEngine.Vector3 trailScale = m_waku_down_hp[no].transform.localScale;
				float trailX = pow3dw;
				trailScale.x = trailX;
				UnityEngine.Vector3 trailNewScale = trailScale;
				m_waku_down_hp[no].transform.localScale = trailNewScale;
			}
		}
		// Once the timer reaches zero the slot hides and the trail is set to the current HP, ready
		// for the next Play.
		m_view_timer[no] -= UnityEngine.Time.deltaTime;
		if ((m_view_timer[no] <= 0)) {
			m_view_flg[no]=false;
			m_waku[no].renderer.enabled=false;
			m_waku_down[no].renderer.enabled=false;
			m_waku_down_hp[no].renderer.enabled=false;
			m_waku_now_hp[no].renderer.enabled=false;
			m_view_start_hp_par[no]=m_hp_par[no];
		}
	}
	public virtual void  Reset(int no)
	{
		// Returns a slot to full HP, hidden and timed out, and undoes the gray backing tint left
		// by a zero-HP GaugeCalc.
		m_view_start_hp_par[no]=1;
		m_hp_par[no]=1;
		m_view_flg[no]=false;
		m_waku[no].renderer.enabled=false;
		m_waku_down[no].renderer.enabled=false;
		m_waku_down_hp[no].renderer.enabled=false;
		m_waku_now_hp[no].renderer.enabled=false;
		m_view_timer[no]=0;
		m_waku_down[no].renderer.material.color=new UnityEngine.Color(0.05f,0.05f,0.05f,1);
	}
	public virtual void  Main()
	{
	}
	// プロパティ
	public UnityEngine.Camera m_camera;
	/// <summary>
	/// Indexed alongside the slot arrays; LateUpdate reads only the entries of slots being shown.
	/// </summary>
	public UnityEngine.Transform[] m_enemy;
	// 表示する3dオブジェ
	public UnityEngine.GameObject[] m_waku;
	// 上部静止HP枠
	public UnityEngine.GameObject[] m_waku_down;
	// 下部ダメージ軌跡HP枠
	public UnityEngine.GameObject[] m_waku_now_hp;
	// 上部静止ゲージ
	public UnityEngine.GameObject[] m_waku_down_hp;
	// 下部ダメージ軌跡ゲージ
	float[] m_view_timer;
	// 表示タイマ
	float[] m_view_start_hp_par;
	// ダメージ軌跡開始地点HP
	System.Boolean[] m_view_flg;
	// 表示関連
	float[] m_hp_par;
	/// <summary>
	/// Base depth, taken from this object's z in Init.
	/// </summary>
	float m_ofs_z;
}
