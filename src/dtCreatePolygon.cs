/*
 * Builds a random polygon piece and runs it through a touch-driven sequence, one phase step per
 * frame. TriangleCreate builds a fan mesh shared by poly1 and poly2 at a random point in region
 * m_pos_no, plus an enlarged copy for poly1_hahen, and starts phase 1, where poly1 flies to a
 * random target while turning. In phase 2 a new touch near poly1 claims it through the shared
 * parent_manager.touch_use_id slots, and phase 3 drags it. On release the piece snaps onto poly2
 * and fades out if it is within 35 units, and otherwise waits to be grabbed again. PolyEnd forces
 * the return and fade through phase 10.
 */
using UnityEngine;

[System.Serializable]
public class dtCreatePolygon : MonoBehaviour
{
	Vector3[]		vers_list;
	Vector2[]		uv_list;
	int[]			tri_list;
	Rect			sc_rect;	//画面のRect
	Vector2			sc_size;	//画面サイズ
	/// <summary>
	/// Overwritten by TriangleCreate with 6, 7 or 10; the mesh uses vers_num - 2 rim points plus a
	/// centre and a closing duplicate.
	/// </summary>
	int				vers_num = 10;	//多角形の角の数
	
	public GameObject 	poly1;
	public GameObject 	poly2;
	MeshFilter	poly1_mesh;
	MeshFilter	poly2_mesh;
	Transform	poly1_trans;
	Transform	poly2_trans;
	Material	poly1_mate;
	
	public GameObject 	poly1_hahen;
	MeshFilter	poly1_hahen_mesh;
	Transform	poly1_hahen_trans;
	Material	poly1_hahen_mate;
	public float	rot_len=75;	//タッチ位置から、回転中心までの距離

	float		sc_len;		//画面の幅から算出した距離
	public Camera 	cam;
	Vector2		view_pos;	//カメラの幅±1の位置情報から算出した
	Vector3		poly1_target;	//ポリゴン１用のターゲット位置
	Vector3		poly1_rot_target;	//ポリゴン１用の回転次の回転方向情報
	/// <summary>
	/// Its meaning depends on phase: it is the lerp factor while flying, turning or returning, and
	/// the alpha while fading.
	/// </summary>
	float		poly1_tar_time;	//ターゲットを補完する用のタイマー
	
	public Transform	parent_pos;
	public dtTouchManager	parent_manager;	//親からの操作用変数の格納用
	
	/// <summary>
	/// 0 idle, 1 wait then fly, 2 waiting for a touch, 3 dragged, 4 just released, 5 snapping onto
	/// poly2, 6 fading, 10 forced return by PolyEnd.
	/// </summary>
	int			phase;	//動作切り替え用変数
	public int	touch_no;	//自分が取ったタッチ番号
	public bool	active_flg;	//自分が動作可能かどうかの判断
	public int 	m_pos_no; 	//位置情報
	float 		m_move_wait_time;//動きだす前のウェイトタイマー

	//1:開始、2:終了は手動で設定可能
	Vector2[]	m_pos_start_vec;	//位置情報開始
	Vector2[]	m_pos_end_vec;		//位置情報終了
	Vector2[]	m_pos_len_vec;		//位置情報補正値

	kySoundManager m_sound_manager;

	public dtCreatePolygon(){
		vers_num = 10;
		rot_len = 75;
	}

	/// <summary>
	/// Caches the meshes, transforms and materials of the three pieces, measures the screen through
	/// cam and lays out the five regions the parts appear in, then hides the pieces until
	/// TriangleCreate shows them.
	/// </summary>
	public virtual void Awake(){
		poly1_mesh = (MeshFilter)poly1.GetComponent(typeof(MeshFilter));
		poly2_mesh = (MeshFilter)poly2.GetComponent(typeof(MeshFilter));
		poly1_hahen_mesh = (MeshFilter)poly1_hahen.GetComponent(typeof(MeshFilter));
		poly1_trans = poly1.transform;
		poly2_trans = poly2.transform;
		poly1_hahen_trans = poly1_hahen.transform;
		poly1_mate = poly1.renderer.material;
		poly1_hahen_mate = poly1_hahen.renderer.material;

		//画面サイズ：カメラの中心から端までの幅と高さ
		sc_rect = new Rect(0, 0, Screen.width, Screen.height);
		sc_size.y = cam.orthographicSize;
		// For example orthographicSize 5 on a 1920 by 1080 screen gives sc_size = (8.89, 5), so
		// with rot_len 75, sc_len is 75 * 8.89 / 240, about 2.78.
		sc_size.x = cam.orthographicSize * sc_rect.width / sc_rect.height;
		// rot_len is the distance for a 480-wide screen, whose half width is 240.
		sc_len = rot_len * sc_size.x / 240.0f;

		// Five regions side by side, each a quarter of the width across and from the lower to the
		// upper middle of the screen, in the camera's -1 to 1 range.
		m_pos_start_vec = new Vector2[5];
		m_pos_end_vec = new Vector2[5];
		m_pos_len_vec = new Vector2[5];
		for(int i = 0;i < 5;++i){
			// Region 0 spans x from -0.8 to -0.55 and region 4 spans x from 0.52 to 0.77, both
			// with y from -0.5 to 0.5.
			m_pos_start_vec[i] = new Vector2(-0.8f + 0.33f * i, -0.5f);
			m_pos_end_vec[i] = new Vector2(m_pos_start_vec[i].x + 0.25f, 0.5f);
			m_pos_len_vec[i] = m_pos_end_vec[i] - m_pos_start_vec[i];
		}

		phase = 0;
		touch_no = -1;
		active_flg = false;
		poly1.SetActive(false);
		poly2.SetActive(false);
		poly1_hahen.SetActive(false);
	}

	/// <summary>
	/// BelvevexGame wakes after the pieces, so its sound manager is fetched once every script is awake.
	/// </summary>
	public virtual void Start(){
		if(BelvevexGame.Instance())	m_sound_manager = BelvevexGame.GetSoundManager();
	}

	public virtual void Update(){

		//Timescaleが０か、phaseが０のシーンでは処理をスキップする
		if(Time.timeScale <= 0)return;
		if(phase == 0)return;

		Vector2 buf_vec;
		Vector3	buf_vec3;
		Vector2 buf2;
		Color				buf_color;
		Vector2 			now_pos = Vector2.zero;	//現在のタッチ位置
		float 				buf_angle;
		bool				buf_flg;
		int					buf_int;

		switch( phase ){
		//何もしない
		case 0:
			break;
		//動き出す前のウェイト
		case 1:
			m_move_wait_time += Time.deltaTime;
			if(m_move_wait_time >= 0.1f){
				CalcPolyMove();
			}
			break;
		//何もしていない時間（移動中）
		case 2:
			
			//入力を検索
			foreach(Touch touch in Input.touches){
				//指が触れただけ
				if( touch.phase == TouchPhase.Began ){
					buf_flg = true;
					//既に他が利用しているなら、それを知らせる
					for(buf_int = 0;buf_int < parent_manager.touch_use_id.Length;++buf_int){
						if(touch.fingerId == parent_manager.touch_use_id[buf_int]){
							buf_flg = false;
						}
					}
					if(buf_flg){
						buf_vec = touch.position;
						// The touch counts only if it lies within sc_len * 1.75 of poly1's
						// position projected to the screen.
						buf_vec3 = cam.WorldToScreenPoint(poly1_trans.position);
						buf2.x = buf_vec3.x - buf_vec.x;
						buf2.y = buf_vec3.y - buf_vec.y;
						//自分のポリゴンの近くなら自分が反応する
						if(buf2.magnitude < (sc_len * 1.75f)){
							touch_no = touch.fingerId;
							// Records the finger in the first free (-1) slot; if no slot is free
							// the piece still takes the finger but records nothing.
							for(buf_int = 0;buf_int < parent_manager.touch_use_id.Length;++buf_int){
								if(parent_manager.touch_use_id[buf_int] == -1){
									parent_manager.touch_use_id[buf_int] = touch_no;
									break;
								}
							}
							phase = 3;
							poly1_tar_time = 0;
							m_sound_manager.play(44, false);
						}
					}
				}
			}
			break;
		//移動中
		case 3:
			//入力を検索
			foreach(Touch touch in Input.touches){
				//n番目の指を検索、見つかったら座標を算出
				if(touch.fingerId == touch_no){
					//現在のタッチ位置を決定
					now_pos = touch.position;
					
					//指が離れたら次に移動へ戻る
					if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled){
						phase = 4;
						//他のポリゴンが使えるように解放
						touch_no = -1;
					}
				}
			}

			//回転させながら移動する処理（移動、回転の順に大きく移動する）
			if(poly1_tar_time < 1){
				// Adding deltaTime * 10 brings the factor to 1 in about 0.1 seconds, turning the
				// piece back to zero rotation.
				poly1_tar_time += Time.deltaTime * 10;
				poly1_trans.localEulerAngles = Vector3.Lerp(poly1_trans.localEulerAngles,Vector3.zero,poly1_tar_time);
				poly1_hahen_trans.localEulerAngles = poly1_trans.localEulerAngles;
			}
			if(phase == 3){
				//値を正規化
				now_pos.x = now_pos.x / Screen.width * 2.0f - 1;
				now_pos.y = now_pos.y / Screen.height * 2.0f - 1;
				poly1_trans.position = new Vector3(	sc_size.x * now_pos.x,
													sc_size.y * now_pos.y,
													0);
				poly1_hahen_trans.position = poly1_trans.position;
				poly1_hahen_mate.color = new Color(0.0f,1.0f,1.0f,1.0f);
			} else {
				poly1_hahen_mate.color = Color.white;
			}
			break;
		//離れると元の位置に移動する
		case 4:
			buf2.x = poly1_trans.position.x - poly2_trans.position.x;
			buf2.y = poly1_trans.position.y - poly2_trans.position.y;
			// Within 35 units of poly2 the piece snaps onto it in x and y, keeping its own z, and
			// goes on to the snap and fade; otherwise it returns to phase 2 to be grabbed again.
			if(buf2.magnitude < 35){
				buf_vec3 = poly1_trans.position;
				buf_vec3.x = poly2_trans.position.x;
				buf_vec3.y = poly2_trans.position.y;
				poly1_trans.position = buf_vec3;
				poly1_hahen_trans.position = poly1_trans.position;
				poly1_tar_time = 0;
				phase = 5;
				m_sound_manager.play(49, false);
			}
			else{
				phase = 2;
				m_sound_manager.play(42, false);
			}
			//直ちに回転を止める
			poly1_trans.localEulerAngles = Vector3.Lerp(poly1_trans.localEulerAngles,Vector3.zero,1f);
			poly1_hahen_trans.localEulerAngles = poly1_trans.localEulerAngles;

			break;
		case 5:
			
			//元の位置に戻しながら後ろへ移動する処理
			buf_angle = poly1_trans.position.z;
			// Steps by 0.25 per frame rather than by time, so the snap takes four frames; z is
			// saved and restored so only x and y move.
			poly1_tar_time += 0.25f;
			poly1_trans.position = Vector3.Lerp(poly1_trans.position,poly2_trans.position,poly1_tar_time);
			buf_vec3 = poly1_trans.position;
			buf_vec3.z = buf_angle;
			poly1_trans.position = buf_vec3;
			poly1_hahen_trans.position = poly1_trans.position;
			if(poly1_tar_time >= 1){
				poly2.SetActive(false);
				poly1_tar_time = 1;
				phase = 6;
			}
			break;
		//フェードさせながら消す
		case 6:
			// Starting from 1, alpha drops by 0.15 per frame and falls to about -0.05 on the
			// seventh frame, when both pieces are hidden and the piece goes idle.
			poly1_tar_time -= 0.15f;
			buf_color = poly1_mate.color;
			buf_color.a = poly1_tar_time;
			poly1_mate.color = buf_color;
			buf_color = poly1_hahen_mate.color;
			buf_color.a = poly1_mate.color.a;
			poly1_hahen_mate.color = buf_color;
			if(poly1_tar_time <= 0){
				poly1.SetActive(false);
				poly1_hahen.SetActive(false);
				active_flg = false;
				phase = 0;
			}
			break;
		//最大限止めてから消える
		//負け中、もしくは足を壊されたときの演出
		case 10:
			//演出に近づいていく
			buf_angle = poly1_trans.position.z;
			// Steps by 0.125 per frame, so the pull back to poly2 and the unturning take eight
			// frames before the same fade as phase 6.
			poly1_tar_time += 0.125f;
			poly1_trans.position = Vector3.Lerp(poly1_trans.position,poly2_trans.position,poly1_tar_time);
			poly1_trans.localEulerAngles = Vector3.Lerp(poly1_trans.localEulerAngles,Vector3.zero,poly1_tar_time);
			buf_vec3 = poly1_trans.position;
			buf_vec3.z = buf_angle;
			poly1_trans.position = buf_vec3;
			poly1_hahen_trans.position = poly1_trans.position;
			poly1_hahen_trans.localEulerAngles = poly1_trans.localEulerAngles;

			//演出に近づききったら消える
			if(poly1_tar_time >= 1){
				poly2.SetActive(false);
				poly1_tar_time = 1;
				phase = 6;
			}
			//他のポリゴンが使えるように解放
			touch_no = -1;

			//ポリゴンが動かなくなる
			poly1_hahen_mate.color = Color.white;
			break;

		default:
			break;
		}
	}

	//ポリゴンを作る（ここで座標計算）
	public virtual void TriangleCreate(){
		Mesh mesh = new Mesh();
		Mesh mesh2 = new Mesh();
		int					i;
		Vector3				vec3;
		Vector2				vec2;
		Quaternion			quater = new Quaternion();
		float				ofs_deg;
		Vector2				buf;
		Color				col;

		poly1.SetActive(true);
		poly1_hahen.SetActive(true);
		poly2.SetActive(true);

		col = poly1_mate.color;
		col.a = 1;
		poly1_mate.color = col;
		col = poly1_hahen_mate.color;
		col.a = 1;
		poly1_hahen_mate.color = col;

		//位置をリストからランダムで決め、そこにタイマー用変数より格納
		view_pos.x = m_pos_start_vec[m_pos_no].x + Random.value * m_pos_len_vec[m_pos_no].x;
		view_pos.y = m_pos_start_vec[m_pos_no].y + Random.value * m_pos_len_vec[m_pos_no].y;

		//多角形の角の数をランダムで算出
		float buf_rand;
		buf_rand = Random.value;
		if(buf_rand < 0.5f){
			vers_num = 6;
		} else if(buf_rand < 0.75f){
			vers_num = 7;
		} else {
			//絶対になってほしいのは10
			vers_num = 10;
		}

		//角の終わりから始めを引いて、その値を角の数で割る
		//そこへ、相手の倍率分掛けることによって合わせる
		ofs_deg = 360.0f / (vers_num - 2);
		
		// ofs_deg splits the full circle among the vers_num - 2 rim points: 90 degrees for 6
		// corners, 72 for 7 and 45 for 10.
		vers_list = new Vector3[vers_num];
		uv_list = new Vector2[vers_num];
		tri_list = new int[(vers_num - 2) * 3];
		buf.x = sc_size.x * view_pos.x;
		buf.y = sc_size.y * view_pos.y;

		//四角であるpoly１を移動する
		vec3 = poly1_trans.position;
		vec3.x = buf.x;
		vec3.y = buf.y;
		poly1_trans.position = vec3;
		vec3 = poly2_trans.position;
		vec3.x = buf.x;
		vec3.y = buf.y;
		poly2_trans.position = vec3;
		poly1_hahen_trans.position = poly1_trans.position;

		//まん中の点を決める
		vers_list[0] = new Vector3(0,0,0);

		//まん中の次の点から全ての点を目的の角度×現在位置だけ回転させた場所に今の点の距離を合わせる
		for(i = 1;i < vers_num - 1;++i){
			vec3 = quater.eulerAngles;
			// Rim point i sits at ofs_deg * (i - 1) plus ofs_deg jittered by 0.7 to 1.3; with 6
			// corners point 1 lands between 63 and 117 degrees and point 2 between 153 and 207.
			// Its distance is sc_len times 0.875 to 1.
			vec3.z = ofs_deg * (1 + Random.value * 0.6f - 0.3f);
			quater.eulerAngles = vec3;
			vec3 = quater.eulerAngles;
			vec3.z = quater.eulerAngles.z + ofs_deg * (i - 1);
			quater.eulerAngles = vec3;
			vec3 = quater * new Vector3(0,sc_len * (1 + Random.value * -0.125f),0);
			vers_list[i] = vec3;
		}
		
		vers_list[vers_num - 1] = vers_list[1];
		
		//ランダムで決まったポリゴンの位置から、頂点の位置を正規化する
		for(i = 0;i < vers_num;++i){
			// UVs are the vertex's placed position divided by the half extents and halved, so a
			// point at x = sc_size.x gets u = 0.5.
			vec2.x = (vers_list[i].x + buf.x) / sc_size.x * 0.5f;
			vec2.y = (vers_list[i].y + buf.y) / sc_size.y * 0.5f;
			uv_list[i] = vec2;
		}

		//情報を元に描画しているポリゴンを決める
		for(i = 0;i < vers_num - 2;++i){
			// Every fan triangle shares the centre; with 6 corners they are (0,2,1), (0,3,2),
			// (0,4,3) and (0,5,4), the last one reusing the duplicated rim point.
			tri_list[i * 3] = 0;
			tri_list[i * 3 + 1] = i + 2;
			tri_list[i * 3 + 2] = i + 1;
		}
		
		phase = 1;
		active_flg = true;

		//UVマッピングでポリゴンを作る
		poly1_mesh.mesh = mesh;
		poly2_mesh.mesh = mesh;
		mesh.Clear();
		mesh.vertices = vers_list;
		mesh.uv = uv_list;
		mesh.triangles = tri_list;
		
		poly1_hahen_mesh.mesh = mesh2;
		for(i = 0;i < vers_num;++i){
			// Pushes each rim vertex one unit outward for poly1_hahen's larger outline. The centre
			// stays put because a zero vector normalizes to zero, and the first mesh keeps its
			// vertices because the vertices setter copies the array.
			vers_list[i] = vers_list[i] + vers_list[i].normalized * 1;
		}
		mesh2.vertices = vers_list;
		mesh2.uv = uv_list;
		mesh2.triangles = tri_list;

		poly1_hahen_mate.color = Color.white;
		
		//描画して移動を掛ける
		SetPolyMove();
	}

	//最初に動く為の情報を作る
	public virtual void SetPolyMove(){
		float 			sc_rand;
		// The target lies within 90 percent of the half extents on each axis, and the rotation
		// target is 10 to 180 degrees about z.
		sc_rand = Random.value * 1.8f - 0.9f;
		poly1_target.x = sc_size.x * sc_rand;
		sc_rand = Random.value * 1.8f - 0.9f;
		poly1_target.y = sc_size.y * sc_rand;
		poly1_target.z = poly1_trans.position.z;

		poly1_rot_target = new Vector3(0,0,Random.value * 170 + 10);

		//タイマーを初期化
		poly1_tar_time = 0;
		m_move_wait_time = 0;
	}

	//毎フレームの計算
	public virtual void CalcPolyMove(){
		// Lerping from the current value with a growing factor eases the piece in. The timer grows
		// by deltaTime * 2, and once it passes 0.9 the flight stops, with the piece close to the
		// target but not necessarily on it.
		poly1_trans.position = Vector3.Lerp(poly1_trans.position,poly1_target,poly1_tar_time);
		poly1_trans.localEulerAngles = Vector3.Lerp(poly1_trans.localEulerAngles,poly1_rot_target,poly1_tar_time);

		poly1_hahen_trans.position = poly1_trans.position;
		poly1_hahen_trans.localEulerAngles = poly1_trans.localEulerAngles;
		
		poly1_tar_time += Time.deltaTime * 2;
		if(poly1_tar_time > 0.9f){
			poly1_tar_time = 1;
			phase = 2;
		}
	}

	//多角形が済んだあとの処理
	public virtual void PolyEnd(){
		// Starts the phase 10 return to poly2 from a zero factor and frees the piece's finger.
		poly1_tar_time = 0;
		phase = 10;
		//他のポリゴンが使えるように解放
		touch_no = -1;
	}
}
