/*
 * Picks two colors for a model from fixed tables and paints them onto materials and renderers. The
 * static constructor builds three player tables, one per area, each with eight rows of two RGB
 * triples. Start calls Init, which picks a row by owner, area and either m_otm_no or m_match_type
 * and stores it in m_color1 and m_color2 through SetColor. It then calls ColorChange, which colors
 * the owner's block of m_mat_change1 and m_mat_change2 and, when m_active_flg is set, puts those
 * materials into the renderer slots named by m_color_tbl.
 */
using UnityEngine;

[System.Serializable]
public class dtColorChange : MonoBehaviour
{
	public Renderer[] m_color_model;
	/// <summary>
	/// One code per material slot, read in order across all renderers of m_color_model; ColorChange
	/// splits each code into a tens digit and a units digit.
	/// </summary>
	public int[]		m_color_tbl;
	public Color		m_color1;
	public Color		m_color2;
	public bool		m_active_flg;
	/// <summary>
	/// Holds consecutive blocks of m_mat_num1 materials: block 0 for non-enemy owners and blocks 1
	/// to 3 for enemy1 to enemy3. It needs at least m_mat_num1 * (block + 1) entries for the owner
	/// used; m_mat_change2 with m_mat_num2 works the same way.
	/// </summary>
	public Material[] 	m_mat_change1;
	public Material[] 	m_mat_change2;
	public int 			m_mat_num1;
	public int 			m_mat_num2;
	public edtColorOwnerType 	m_owner;	//色情報の持ち主
	public eOTM					m_otm_no;	//敵キャラクタの場合の適性距離
	public edtColorArea			m_color_area;//色を塗る場所
	public int					m_match_type;//対戦スタイル

	/// <summary>
	/// Table entries are multiplied by this, some also by 0.5, before being truncated to int.
	/// </summary>
	protected static float			m_hosei;	//colorを0~1に正規化する補正値
	

	/// <summary>
	/// Init has to run first because ColorChange applies m_color1 and m_color2, which Init fills
	/// from the tables.
	/// </summary>
	public virtual void Start(){

		Init();
		ColorChange();

	}

	public virtual void Update(){
	}

	/// <summary>
	/// Indexed by (int)m_otm_no for player-owned models; each row carries a type1 triple (red1,
	/// green1, blue1) and a type2 triple.
	/// </summary>
	public static SdtAITypeColor[] sPlayerBodyColor;
	public static SdtAITypeColor[] sPlayerLeftColor;
	public static SdtAITypeColor[] sPlayerRightColor;
	/// <summary>
	/// Runs once before the class is first used, so the tables exist before any Init; m_hosei is
	/// set first because every scaled entry reads it.
	/// </summary>
	static dtColorChange(){
		m_hosei = 0.7f;
		// Truncates to 127 in all six channels of each table's first row.
		float 		uni = 127.5f;
		// Truncates to 162, unscaled by m_hosei, for red1 of each table's fifth row and also red2
		// in the body table.
		float		body_bg = 162f+0.5f;

		sPlayerBodyColor = new SdtAITypeColor[]{
			// R1			G1			B1			R2			G2			B2
			new SdtAITypeColor ((int)uni, 		(int)uni, 		(int)uni, 		(int)uni, 		(int)uni, 		(int)uni),	// player_std
			new SdtAITypeColor (
								(int)(70*m_hosei),	(int)(100*m_hosei),(int)(130*m_hosei),(int)(120*m_hosei),(int)(120*m_hosei),(int)(120*m_hosei)),
			new SdtAITypeColor (
								(int)(210*m_hosei),(int)(210*m_hosei),(int)(210*m_hosei),(int)(230*m_hosei),(int)(130*m_hosei),(int)(150*m_hosei)),
			new SdtAITypeColor (
								(int)(147*m_hosei),(int)(114*m_hosei),(int)(163*m_hosei),(int)(137*m_hosei),(int)(136*m_hosei),(int)(134*m_hosei)),

			new SdtAITypeColor (
								(int)body_bg,	(int)(60*m_hosei),	(int)(55*m_hosei),	(int)body_bg,	(int)(60*m_hosei),	(int)(55*m_hosei)),
			new SdtAITypeColor (
								(int)(140*m_hosei),(int)(70*m_hosei),	(int)(20*m_hosei),	(int)(210*m_hosei),(int)(140*m_hosei),(int)(80*m_hosei)),
			new SdtAITypeColor (
								(int)(106*m_hosei*0.5f),(int)(128*m_hosei*0.5f),(int)(88*m_hosei*0.5f),(int)(106*m_hosei*0.5f),(int)(128*m_hosei*0.5f),(int)(88*m_hosei*0.5f)),
			new SdtAITypeColor (
								(int)(85*m_hosei),	(int)(66*m_hosei),	(int)(48*m_hosei),	(int)(85*m_hosei),	(int)(66*m_hosei),	(int)(48*m_hosei))
		};
		sPlayerLeftColor = new SdtAITypeColor[]{
			// 		R1			G1			B1			R2			G2			B2
			new SdtAITypeColor ((int)uni, 		(int)uni, 		(int)uni, 		(int)uni, 		(int)uni, 		(int)uni),	// player_std
			new SdtAITypeColor (
								(int)(70*m_hosei),	(int)(100*m_hosei),(int)(130*m_hosei),(int)(65 *m_hosei),(int)(65 *m_hosei),(int)(65 *m_hosei)),
			new SdtAITypeColor (
								(int)(230*m_hosei*0.5f),(int)(130*m_hosei*0.5f),(int)(150*m_hosei*0.5f),(int)(190*m_hosei),(int)(100*m_hosei),(int)(120*m_hosei)),
			new SdtAITypeColor (
								(int)(140*m_hosei),(int)(113*m_hosei),(int)(164*m_hosei),(int)(142*m_hosei),(int)(195*m_hosei),(int)(221*m_hosei)),

			new SdtAITypeColor (
								(int)body_bg,	(int)(60*m_hosei),	(int)(55*m_hosei),	(int)(60 *m_hosei),	(int)(70 *m_hosei),	(int)(90 *m_hosei)),
			new SdtAITypeColor (
								(int)(210*m_hosei),(int)(140*m_hosei),(int)(80*m_hosei),	(int)(180*m_hosei),(int)(70 *m_hosei),	(int)(20 *m_hosei)),
			new SdtAITypeColor (
								(int)(106*m_hosei*0.5f),(int)(128*m_hosei*0.5f),(int)(88*m_hosei*0.5f),(int)(106*m_hosei*0.5f),(int)(128*m_hosei*0.5f),(int)(88*m_hosei*0.5f)),
			new SdtAITypeColor (
								(int)(153*m_hosei),	(int)(106*m_hosei),(int)(61 *m_hosei),	(int)(85 *m_hosei),	(int)(66 *m_hosei),	(int)(48 *m_hosei))
		};

		sPlayerRightColor = new SdtAITypeColor[]{
			// 		R1			G1			B1			R2			G2			B2
			new SdtAITypeColor ((int)uni, 		(int)uni,		(int)uni,		(int)uni,		(int)uni, 		(int)uni),	// player_std
			new SdtAITypeColor (
								(int)(73*m_hosei),	(int)(102*m_hosei),(int)(127*m_hosei),(int)(70 *m_hosei),(int)(70 *m_hosei),(int)(70 *m_hosei)),
			new SdtAITypeColor (
								(int)(230*m_hosei*0.5f),(int)(130*m_hosei*0.5f),(int)(150*m_hosei*0.5f),(int)(190*m_hosei),(int)(100*m_hosei),(int)(120*m_hosei)),
			new SdtAITypeColor (
								(int)(57 *m_hosei),	(int)(68 *m_hosei),	(int)(50 *m_hosei),(int)(75 *m_hosei),(int)(67 *m_hosei),(int)(63 *m_hosei)),

			new SdtAITypeColor (
								(int)body_bg,	(int)(60*m_hosei),	(int)(55*m_hosei),	(int)(60 *m_hosei),	(int)(70*m_hosei),	(int)(90*m_hosei)),
			new SdtAITypeColor (
								(int)(180*m_hosei),(int)(70*m_hosei),	(int)(20*m_hosei),	(int)(210*m_hosei),(int)(140*m_hosei),(int)(80*m_hosei)),
			new SdtAITypeColor (
								(int)(106*m_hosei*0.5f),(int)(128*m_hosei*0.5f),(int)(88*m_hosei*0.5f),(int)(106*m_hosei*0.5f),(int)(128*m_hosei*0.5f),(int)(88*m_hosei*0.5f)),
			new SdtAITypeColor (
								(int)(153*m_hosei),	(int)(106*m_hosei),(int)(61 *m_hosei),	(int)(85 *m_hosei),	(int)(66 *m_hosei),	(int)(48 *m_hosei))
		};
	}

	//	変更用の色情報のパラメータを初期化、		そこへ対戦者の色情報を代入
	public virtual void Init (){

		//自分の場合
		if(m_owner == edtColorOwnerType.player){
			// A player model reads row (int)m_otm_no of its area's table, so m_otm_no must convert
			// to 0 through 7; an area other than body, left or right leaves both colors as they
			// were.
			if(m_color_area == edtColorArea.body){
				// The type1 call fills m_color1 and the type2 call fills m_color2; passing m_owner
				// back leaves the owner unchanged.
				SetColor(
					sPlayerBodyColor[(int)m_otm_no].m_red1,
					sPlayerBodyColor[(int)m_otm_no].m_green1,
					sPlayerBodyColor[(int)m_otm_no].m_blue1,
					edtColorType.type1,
					m_owner
				);
				SetColor(
					sPlayerBodyColor[(int)m_otm_no].m_red2,
					sPlayerBodyColor[(int)m_otm_no].m_green2,
					sPlayerBodyColor[(int)m_otm_no].m_blue2,
					edtColorType.type2,
					m_owner
				);
			} else if(m_color_area == edtColorArea.left){
				SetColor(
					sPlayerLeftColor[(int)m_otm_no].m_red1,
					sPlayerLeftColor[(int)m_otm_no].m_green1,
					sPlayerLeftColor[(int)m_otm_no].m_blue1,
					edtColorType.type1,
					m_owner
				);
				SetColor(
					sPlayerLeftColor[(int)m_otm_no].m_red2,
					sPlayerLeftColor[(int)m_otm_no].m_green2,
					sPlayerLeftColor[(int)m_otm_no].m_blue2,
					edtColorType.type2,
					m_owner
				);
			} else if(m_color_area == edtColorArea.right){
				SetColor(
					sPlayerRightColor[(int)m_otm_no].m_red1,
					sPlayerRightColor[(int)m_otm_no].m_green1,
					sPlayerRightColor[(int)m_otm_no].m_blue1,
					edtColorType.type1,
					m_owner
				);
				SetColor(
					sPlayerRightColor[(int)m_otm_no].m_red2,
					sPlayerRightColor[(int)m_otm_no].m_green2,
					sPlayerRightColor[(int)m_otm_no].m_blue2,
					edtColorType.type2,
					m_owner
				);
			}
		}
		//相手の場合
		else{
			// Any owner other than player reads the SdtAIPos tables by m_match_type instead of
			// m_otm_no, with the same area and type1/type2 split.
			if(m_color_area == edtColorArea.body){
				SetColor(SdtAIPos.sAIBodyColor[m_match_type].m_red1,
						 SdtAIPos.sAIBodyColor[m_match_type].m_green1,
						 SdtAIPos.sAIBodyColor[m_match_type].m_blue1,
						 edtColorType.type1,
						 m_owner
				);
				SetColor(SdtAIPos.sAIBodyColor[m_match_type].m_red2,
						 SdtAIPos.sAIBodyColor[m_match_type].m_green2,
						 SdtAIPos.sAIBodyColor[m_match_type].m_blue2,
						 edtColorType.type2,
						 m_owner
				);
			} else if(m_color_area == edtColorArea.left){
				SetColor(SdtAIPos.sAILeftColor[m_match_type].m_red1,
						 SdtAIPos.sAILeftColor[m_match_type].m_green1,
						 SdtAIPos.sAILeftColor[m_match_type].m_blue1,
						 edtColorType.type1,
						 m_owner
				);
				SetColor(SdtAIPos.sAILeftColor[m_match_type].m_red2,
						 SdtAIPos.sAILeftColor[m_match_type].m_green2,
						 SdtAIPos.sAILeftColor[m_match_type].m_blue2,
						 edtColorType.type2,
						 m_owner
				);
			} else if(m_color_area == edtColorArea.right){
				SetColor(SdtAIPos.sAIRightColor[m_match_type].m_red1,
						 SdtAIPos.sAIRightColor[m_match_type].m_green1,
						 SdtAIPos.sAIRightColor[m_match_type].m_blue1,
						 edtColorType.type1,
						 m_owner
				);
				SetColor(SdtAIPos.sAIRightColor[m_match_type].m_red2,
						 SdtAIPos.sAIRightColor[m_match_type].m_green2,
						 SdtAIPos.sAIRightColor[m_match_type].m_blue2,
						 edtColorType.type2,
						 m_owner
				);
			}
		}
	}

	//	初期化された情報で色を変更
	//	m_mat_change1用の色情報の値を変更
	//	m_mat_change2用の色情報の値を変更
	//	m_color_model用の色情報の値を変更
	//　色情報の持ち主のオフセット値計算
	public virtual void ColorChange(){

		int 	i;
		int		j;
		int		bufu=0;
		Material[]		buf_mat=null,
						buf_mat1=null,
						buf_mat2=null;
		int				buf1,
						buf2;

		//持ち主によって、色番号のオフセット値が変化（色番号のオフセット値をセットする）
		int offset1,
						offset2;
		// Blocks are m_mat_num1 (or m_mat_num2) long and picked by owner; for example m_mat_num1 =
		// 3 with enemy2 gives offset1 = 6, so materials 6, 7 and 8 are used, while player and any
		// other owner start at 0.
		if(m_owner == edtColorOwnerType.enemy1){
			offset1 = m_mat_num1 * 1;
			offset2 = m_mat_num2 * 1;
		} else if(m_owner == edtColorOwnerType.enemy2){
			offset1 = m_mat_num1 * 2;
			offset2 = m_mat_num2 * 2;
		} else if(m_owner == edtColorOwnerType.enemy3){
			offset1 = m_mat_num1 * 3;
			offset2 = m_mat_num2 * 3;
		} else {
			offset1 = 0;
			offset2 = 0;
		}

		//m_mat_change1用の色情報の値を変更
		if(m_mat_num1 > 0){
			// With a zero count buf_mat1 stays null, so no m_color_tbl code may then have tens
			// digit 1.
			buf_mat1 = new Material[m_mat_num1];
			bufu = 0;
			for(i=offset1;i<offset1+m_mat_num1;++i){
				buf_mat1[bufu] = m_mat_change1[i];
				++bufu;
			}
			for(i=0;i<buf_mat1.Length;++i){
				// The color is set on the Material objects themselves, so every renderer sharing
				// one of them shows the new color.
				buf_mat1[i].color = m_color1;
			}			
		}
		
		//m_mat_change2用の色情報の値を変更	
		if(m_mat_num2 > 0){
			buf_mat2 = new Material[m_mat_num2];
			bufu = 0;
			for(i=offset2;i<offset2+m_mat_num2;++i){
				buf_mat2[bufu] = m_mat_change2[i];
				++bufu;
			}
			for(i=0;i<buf_mat2.Length;++i){
				buf_mat2[i].color = m_color2;
			}	
		}
		
		//m_color_model用の色情報の値を変更
		bufu = 0;
		// Without m_active_flg only the materials are recolored and no renderer's slots change.
		if(m_active_flg){
			for(i=0;i<m_color_model.Length;++i){
				// A missing renderer ends the whole method, leaving later renderers unchanged
				// while earlier ones keep their new materials.
				if(!m_color_model[i])return;
				// bufu keeps counting across renderers, so m_color_tbl needs one entry for every
				// slot of every renderer processed.
				buf_mat = new Material[m_color_model[i].sharedMaterials.Length];
				for(j=0;j<m_color_model[i].sharedMaterials.Length;++j){
					// For example code 12 gives buf1 = 1 and buf2 = 2, selecting buf_mat1[2]; code
					// 20 selects buf_mat2[0]; code 0 or 35 keeps the current material. The single
					// units digit limits each group to ten addressable materials.
					buf1 = (int)(m_color_tbl[bufu] / 10);
					buf2 = (int)(m_color_tbl[bufu] % 10);
					if(buf1 == 1){
						buf_mat[j] = buf_mat1[buf2]; //materialの参照を直接格納する
					} else if(buf1 == 2) {
						buf_mat[j] = buf_mat2[buf2]; //materialの参照を直接格納する
					} else {
						buf_mat[j] = m_color_model[i].sharedMaterials[j];
					}
					++bufu;
				}
				// The array is assigned as a whole because Unity applies changes to
				// sharedMaterials only through its setter.
				m_color_model[i].sharedMaterials = buf_mat;
			}
		}
	}
	
	//色値をセット
	public virtual void SetColor(float red,float green,
								 float blue,
								 edtColorType no,
								 edtColorOwnerType owner){
		// Only type1 writes m_color1; any other type writes m_color2. Alpha is always set to 1 and
		// the channels are stored as given, without scaling.
		if(no == edtColorType.type1){
			m_color1.r = red;
			m_color1.g = green;
			m_color1.b = blue;
			m_color1.a = 1f;
		} else {
			m_color2.r = red;
			m_color2.g = green;
			m_color2.b = blue;
			m_color2.a = 1f;
		}
		
		SetOwner(owner);
	}
	
	//誰用の色情報なのかをセット
	public virtual void SetOwner(edtColorOwnerType owner){
		m_owner = owner;
	}
}
