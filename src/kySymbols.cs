using System;

/// <summary>
/// Unity stores a serialized enum field as its integer value, so inserting or reordering members
/// here changes which element any saved scene or prefab field points to. The same holds for every
/// serialized enum in this file.
/// </summary>
[Serializable]
public enum kyHudList
{
	Ready,
	Win,
	Lose,
	Draw,
	Timeup,
	Reload_L,
	Reload_R,
	Charge,
	Hit_B,
	Hit_L,
	Hit_R,
	Break,
	BalanceError,
	Recover,
	RecoverMiss,
	Count1,
	Count2,
	Count3,
	Count4,
	Count5,
	BodyButton,
	CharaInfo,
	StageInfo,
	Fade,
	SelectTimer,
	FixTimer,
	SelectBalance,
	StopSearch,
	StopJump,
	PauseMenu,
	PauseButton01,
	PauseButton02,
	PauseButton03,
	PauseButton04,
	CommonDlg,
	CommonButton01,
	CommonButton02,
	EnemyInfo,
	EnemyInfo2,
	EnemyInfo3,
	FixJump,
	FixSearch,
	FixBP,
	TutorialDlg,
	TutorialButton,
	ResultDlg,
	/// <summary>
	/// End is a terminator after the last real element. Add new elements before it so it stays
	/// last.
	/// </summary>
	End,
};

[Serializable]
public enum kyHudNumber
{
	HP,
	Timer,
	ArmsL,
	ArmsR,
	ArmsPointL,
	ArmsPointR,
};

[Serializable]
public enum kyHudNumberObj
{
	/// <summary>
	/// Digits run from most significant to least within each group. HP and Time get four places (up
	/// to 9999) and the arms values three (up to 999); for example, HP 1234 gives HP1000=1,
	/// HP100=2, HP10=3, HP1=4.
	/// </summary>
	HP1000,
	HP100,
	HP10,
	HP1,
	Time1000,
	Time100,
	Time10,
	Time1,
	ArmsL100,
	ArmsL10,
	ArmsL1,
	ArmsR100,
	ArmsR10,
	ArmsR1,
	ArmsPointL100,
	ArmsPointL10,
	ArmsPointL1,
	ArmsPointR100,
	ArmsPointR10,
	ArmsPointR1,
	/// <summary>
	/// Num equals the digit-object count, 20 (4+4+3+3+3+3), only while it stays last.
	/// </summary>
	Num,
};

[Serializable]
public enum kyHudPauseQuitBattle
{
	/// <summary>
	/// Shares names with kyHudPauseStatus but is a separate type. NowOpen is 0 in both, Yes and No
	/// are 1 and 2.
	/// </summary>
	NowOpen,
	Yes,
	No,
}

[Serializable]
public enum kyHudPauseStatus
{
	NowOpen,		// ポーズ展開中
	Push01,			// 01ボタンが押下されている
	Push02,			// 02ボタンが押下されている
	Push03,			// 03ボタンが押下されている
	Push04,			// 04ボタンが押下されている
	NoSelect,		// 何も選択されていない
	/// <summary>
	/// Num is 6, the count of the states above it, so it can size per-state arrays.
	/// </summary>
	Num,
}

[Serializable]
public enum kyHudSprite
{
	/// <summary>
	/// Blank lines only group related sprites. The values still run on one after another, so a
	/// sprite added mid-list renumbers every sprite after it.
	/// </summary>
	Cross01,
	Cross02,

	Point01,
	Point03,

	Ball01,
	Ball02,
	BallWaku,

	Arrow01,
	Arrow02,
	Arrow03,
	Arrow04,
	Arrow05,
	Arrow06,
	Arrow07,
	Arrow08,

	ArmL_Off,
	ArmL_On,

	ArmR_Off,
	ArmR_On,

	Body_Off,
	Body_On,

	ArmL_Gauge,
	ArmR_Gauge,

	BodyL_GaugeRed,
	BodyR_GaugeRed,

	BodyL_GaugeYellow,
	BodyR_GaugeYellow,

	TimePanel,
	HPPanel,
	ArmsPanel,

	SearchButton,
	JumpButton,
	TimeButton,
	BPButton,

	ArmL_Line,
	ArmR_Line,
	Body_Line,

	BP_Panel,
	Control_Line,

	Pointer_L,
	Pointer_R,
	Pointer_B,
	Pointer_FrameL,
	Pointer_FrameR,

	/// <summary>
	/// Num counts the sprites only while it stays the final member.
	/// </summary>
	Num,
};

[Serializable]
public enum kyHudText
{
	/// <summary>
	/// Values line up with the pause buttons in kyHudList, Resume through Quit for PauseButton01 to
	/// 04, by order alone. Nothing in the code ties them together.
	/// </summary>
	Resume,			// 前に戻る
	Manual,			// 操作説明選択
	Control,		// キーコンフィグ選択
	Quit,			// 戦闘を終了する選択
	Dialog,			// ダイアログ本文
	DialogButton01,	// ダイアログボタン1
	DialogButton02,	// ダイアログボタン2
	Stage01,		// ステージ情報（勝利条件）
	Stage02,		// ステージ情報（敗北条件）
	OtmName,		// パイロット
	ArmR,			// 右腕情報
	ArmL,			// 左腕情報
	Weapon,			// 武器情報
	TutorialMsg,	// チュートリアルのメッセージ
	ResultMsg01,	// リザルトの戦績表示
	ResultMsg02,	// リザルトの戦績表示
};

[Serializable]
public enum kyHudTutorial
{
	/// <summary>
	/// The _1 and _2 pages sit right after their base page, so steps run in list order: Msg03 then
	/// Msg03_1, Msg04 then Msg04_1 and Msg04_2.
	/// </summary>
	Msg01,
	Msg02,
	Msg03,
	Msg03_1,
	Msg04,
	Msg04_1,
	Msg04_2,
	Msg05,
	Msg06,
	Msg07,
	Msg08,
	Msg09,
	Msg10,
	Msg11,
	Msg12,
	Msg13,
	Msg13_1,
	Msg14,
	Msg14_1,
	Msg15,
};

[Serializable]
public enum kyHudTutorialPic
{
	/// <summary>
	/// The names do not follow value order: Pic03_01 and Pic12_02 come after Pic13_01. Sorting the
	/// names would renumber them, so append new pictures before Dummy instead.
	/// </summary>
	Pic02_01,
	Pic02_02,
	Pic04_01,
	Pic04_02,
	Pic04_1_01,
	Pic04_2_01,
	Pic07_01,
	Pic09_01,
	Pic12_01,
	Pic13_01,
	Pic03_01,
	Pic12_02,
	/// <summary>
	/// Dummy is a last placeholder entry after the real pictures.
	/// </summary>
	Dummy,
};

[Serializable]
public enum kySaveDataList
{
	/// <summary>
	/// Each member is one save-data slot. Num is the total, 15, and holds only while it stays last.
	/// </summary>
	OtmName,
	OtmBody,
	OtmArmL,
	OtmArmR,
	EventFlow,
	ArmFlag,
	SoundVol,
	SEVol,
	UserOTM,
	SelectOTM,
	Tutorial,
	ClearTime,
	AvgHP,
	Retry,
	Survival,
	Num,
}

[Serializable]
public enum kySaveDataSurvival
{
	Data01,
	/// <summary>
	/// Only Data01 (0) is named, but Num is pinned to 5, so survival data has five slots, 0 through
	/// 4. Slots 1 to 4 have no names and are reached by value.
	/// </summary>
	Num = 5,
}

[Serializable]
public enum kySliderObj
{
	/// <summary>
	/// BarDummy is a separate slider part from Bar, so code addressing parts by value must keep
	/// this order.
	/// </summary>
	Cursor,
	Bar,
	BarDummy,
}

[Serializable]
public enum kySliderType
{
	Horizon,	// 横に伸びるスライダー
	Vertical,	// 縦に伸びるスライダー
	Num,		// 総数
};

[Serializable]
public enum kySoundList {
	/// <summary>
	/// Each trailing number pair in these comments is the cue's asset ID, and the text after it is
	/// its use. Some cues carry no ID, so match them by name.
	/// </summary>
	BGM_Title,	//1500_104, タイトル画面
	BGM_Garage,	//1500_109, ガレージ画面
	BGM_Stage01,	//1500_105, ステージ1
	BGM_Stage02,	//1500_106, ステージ2
	BGM_Stage03,	//1500_107, ステージ3
	BGM_Stage04,	//1500_108, ステージ4
	CMN_APPEAR_a,	//1004_044, 共通効果音, ダイアログ表示
	/// <summary>
	/// Cues are grouped by prefix: CMN shared, GCMN garage, OTM robot, STG stage, TITLE title
	/// screen. Inside each group they are roughly alphabetical, and adding one mid-list shifts
	/// every later value.
	/// </summary>
	CMN_BTN_CHG_b,	//2006_040, 共通効果音, 戻るボタン表示
	CMN_BTN_ERR_a,	//2006_005, 共通効果音, ボタンが押せない
	CMN_BTN_MOVE_a,	//2006_046, 共通効果音, ボタンの移動
	CMN_CANCEL_a,	//2006_036, 共通効果音, ボタンキャンセル
	CMN_CHAT_a,	//2011_013, 共通効果音, テキスト速送り
	CMN_CONNECTING_a,	//1004_052, 共通効果音, 読み込み中
	CMN_CUR_MOVE_a,	//2006_008, 共通効果音, ボタン、カーソル移動
	CMN_DELETE_a,	//2006_055, 共通効果音, ボタンキャンセル
	CMN_EVT_FONT_c,	//1004_054, 共通効果音, テキスト表示
	CMN_EVT_SKIP_a,	//2008_009, 共通効果音, シーン送り
	CMN_INPUT_a,	//2006_037, 共通効果音, 決定
	CMN_OK_e,	//2006_038, 共通効果音, 決定
	CMN_OK2_b,	//2006_045, 共通効果音, Lv-Up
	CMN_PAUSE_c,	//2006_054, 共通効果音, ポーズ
	CMN_RANK_a,	//2006_041, 共通効果音, ポイント表示
	CMN_RES_CNT_b,	//2006_042, 共通効果音, 数列表示
	CMN_SEL_a,	//2006_035, 共通効果音, 決定
	CMN_SLIDEIN_a,	//2006_001, 共通効果音, メイン画面からサブ画面
	CMN_SLIDEIN2_d,	//2006_018, 共通効果音, サブ画面間移動
	CMN_SLIDEOUT_a,	//2006_003, 共通効果音, メイン画面へ
	CMN_SLIDEOUT2_d,	//2006_022, 共通効果音, サブ画面からサブ画面へ
	CMN_WCLOSE_a,	//2006_002, 共通効果音, メイン画面ウィンドウ閉じる
	CMN_WCLOSE2_b,	//2006_019, 共通効果音, サブ画面ウィンドウ閉じる
	CMN_WCLOSE3_b,	//2006_027, 共通効果音, ウィンドウ小閉じる
	CMN_WOPEN_a,	//2006_000, 共通効果音, メイン画面ウィンドウ開く
	CMN_WOPEN2_b,	//2006_016, 共通効果音, サブ画面ウィンドウ開く
	CMN_WOPEN3_b,	//2006_026, 共通効果音, ウィンドウ小開く
	GCMN_BP_CHG_c,	//2006_044, ガレージ効果音, BP変更
	GCMN_CAUTION_b,	//1004_020, ガレージ効果音, 注意
	GCMN_CHG_a,	//1004_036, ガレージ効果音, カスタマイズ変更
	GCMN_CHG_END_b,	//1004_038, ガレージ効果音, カスタマイズ終了
	GCMN_CHG_START_a,	//1004_035, ガレージ効果音, カスタマイズ開始
	GCMN_DESTROY_b,	//1004_043, ガレージ効果音, 破壊
	GCMN_DRAW_b,	//2004_107, ガレージ効果音, 引き分け
	GCMN_ERR_BREAK_a,	//1004_073, ガレージ効果音, 故障
	GCMN_ERR_F_a,	//1004_074, ガレージ効果音, エラー [系統：燃料]
	GCMN_ERR_FAIL_b,	//1004_062, ガレージ効果音, 失敗
	GCMN_ERR_GET_a,	//1004_065, ガレージ効果音, 取得
	GCMN_ERR_LOOP_a,	//2006_053, ガレージ効果音, リロード実行（継続）
	GCMN_ERR_RAND_a,	//1004_066, ガレージ効果音, エラー [系統：連射]
	GCMN_ERR_REC_a,	//1004_076, ガレージ効果音, エラー [系統：充填]
	GCMN_ERR_S_a,	//1004_075, ガレージ効果音, 防 [系統：盾]
	GCMN_ERR_S_b,	//1004_077, ガレージ効果音, 防 [系統：盾]
	GCMN_ERR_START_a,	//1004_064, ガレージ効果音, リロード実行
	GCMN_INFO_c,	//1004_037, ガレージ効果音, 情報発生
	GCMN_LOSE_c,	//2004_108, ガレージ効果音, 敗北
	GCMN_READY_a,	//1004_015, ガレージ効果音, 開始
	GCMN_RELOAD_a,	//2004_106, ガレージ効果音, リロード [系統：燃料]
	GCMN_TIMER_b,	//2004_110, ガレージ効果音, タイマー
	GCMN_TIMEUP_a,	//2004_109, ガレージ効果音, タイムアップ
	GCMN_WIN_a,	//1004_022, ガレージ効果音, 勝利
	OTM_BLT_B_EXP_a,	//2002_123, OTM共通（弾）, 被弾爆発
	OTM_BLT_B_LOOP_a,	//2002_125, OTM共通（弾）, 弾直撃
	OTM_BLT_B_LOOP_b,	//OTMゴースト、ミス効果音
	OTM_BLT_F_a,	//2081_003, OTM共通（弾）, 弾発射・近距離弾カス当たり
	OTM_BLT_F_LOOP_b,	//2002_122, OTM共通（弾）, 弾通過
	OTM_BLT_M_a,	//2001_101, OTM共通（弾）, 弾発射
	OTM_BREAK_a,	//2002_117, OTM共通, 撃破
	OTM_BREAK_LOOP_a,	//1001_050, OTM共通, 撃破中
	OTM_COL_a,	//2002_140, OTM共通, 換装
	OTM_FIRE01_a,	//OTM武器、プラズマソードA_3
	OTM_FIRE01A_f,	//OTM武器剣 (プラズマソード)
	OTM_FIRE01B_b,	//OTM武器剣 (プラズマソード)
	OTM_FIRE02_a,	//OTM武器、ギロチンサイズB_6
	OTM_FIRE02A_c,	//OTM武器斧 (ギロチンサイズ)
	OTM_FIRE02B_a,	//OTM武器斧 (ギロチンサイズ)
	OTM_FIRE03A_a,	//OTM武器、ギガナイフA_4
	OTM_FIRE03B_c,	//OTM武器、ギガナイフB_7
	OTM_FIRE04A_b,	//OTM武器、ネイルBA_2
	OTM_FIRE04B_b,	//OTM武器、ネイルBB_5
	OTM_FIRE05A_c,	//OTM武器、バトルハンマーA_4
	OTM_FIRE05B_a,	//OTM武器、バトルハンマーB_5
	OTM_FIRE06A_b,	//OTM武器、コールドスタンA_2
	OTM_FIRE06B_d,	//OTM武器、コールドスタンB_2
	OTM_FIRE07A_a,	//OTM武器、ヒールソードlow_3
	OTM_FIRE07B_b,	//OTM武器、ヒールソードhigh_2
	OTM_FIRE08A_b,	//OTM武器、ゴレーハンマーlow_1
	OTM_FIRE08B_b,	//OTM武器、ゴレーハンマーhigh_2
	OTM_FIRE09A_b,	//OTM武器、デュランダルlow_3
	OTM_FIRE09A_c,	//OTM武器、デュランダルt_3
	OTM_FIRE10A_b,	//OTM武器、ロックブレーカーA_3
	OTM_FIRE11A_b,	//OTM武器、ホーリーナイトA_3
	OTM_FIRE12A_a,	//OTM武器、ファルシオンlow_2
	OTM_FIRE13A_a,	//OTM武器、エターナルセイバーlow_2
	OTM_FIRE14A_c,	//OTM武器、カリバーンlow_3
	OTM_FIRE15A_d,	//OTM武器、バルムンク
	OTM_FIRE16A_b,	//OTM武器、クレイモアlow_2
	OTM_FIRE17A_a,	//OTM武器、レイディトーチ
	OTM_FIRE18A_a,	//OTM武器、ホーリーナイトHCF
	OTM_FIRE19A_a,	//OTM武器、ダーインスレイヴ
	OTM_FLOAT_a,	//2001_027, OTM共通, 突進
	OTM_HIT1_a,	//2002_103, OTM共通, 被弾(装甲)
	OTM_HIT2_a,	//2002_104, OTM共通, 被弾(装甲)
	OTM_HIT3_a,	//2002_105, OTM共通, 被弾(装甲)
	OTM_HIT4_a,	//2002_106, OTM共通, 被弾(装甲)
	OTM_HIT5_a,	//2002_108, OTM共通, 被弾(装甲)
	OTM_HIT6_a,	//2002_109, OTM共通, 被弾(装甲)
	OTM_HIT7_a,	//2002_110, OTM共通, 被弾(装甲)
	OTM_HIT8_a,	//2002_111, OTM共通, 被弾(装甲)
	OTM_JUMP_a,	//2001_026, OTM共通, ジャンプ
	OTM_LAND_c,	//2002_153, OTM共通, 着地
	OTM_LOCK_b,	//2002_025, OTM共通, フレーム(照準)
	OTM_MOT01A_01_b,	//2002_400, OTM効果音 OTM01, Ldo-剣腕, モーション1-0
	OTM_MOT01B_01_a,	//2002_422, OTM効果音 OTM01, Rdo-剣脚, モーション1-0
	OTM_MOT01B_02_a,	//2002_116, OTM効果音 OTM01, Rdo-剣脚, モーション1-1
	OTM_MOT01B_03_a,	//2002_401, OTM07, R-引蹴り, モーション1-2
	OTM_MOT02A_01_b,	//2002_402, OTM効果音 OTM01, Ldo-斧腕, モーション2-0
	OTM_MOT02A_02_a,	//2002_403, OTM効果音 OTM01, Ldo-斧腕, モーション2-1
	OTM_MOT02A_03_a,	//2002_404, OTM効果音 OTM01, Ldo-斧腕, モーション2-1
	OTM_MOT02A_04_a,	//2002_405, OTM01, L-薙ぎ払い, モーション2-1
	OTM_MOT02B_01_c,	//2002_406, OTM効果音 OTM01, R-下突き上げ, モーション2-0
	/// <summary>
	/// Several motion cues share an ID with another member (2002_117, 2002_123, 2002_440,
	/// 2002_444), so two names can play the same sound.
	/// </summary>
	OTM_MOT02B_02_a,	//2002_407, OTM効果音 OTM01, R-前蹴り, モーション2-1
	OTM_MOT02B_03_d,	//2002_431, OTM効果音 OTM01, R-なぎ払い, モーション2-1
	OTM_MOT02B_04_a,	//OTM07, R-前蹴り, モーション2-1
	OTM_MOT03B_01_a,	//2002_408, OTM効果音 OTM01, R-突き上げ, モーション3-1
	OTM_MOT03B_02_a,	//2002_409, OTM効果音 OTM01, R-質量剣舞, モーション3-0
	OTM_MOT03B_02_d,	//2002_432, OTM効果音 OTM01, R-質量剣舞, モーション3-0
	OTM_MOT04A_01_b,	//2002_410, OTM効果音 OTM01, Ldo-剣腕, モーション4-0
	OTM_MOT04B_01_b,	//2002_411, OTM効果音 OTM01, Ldo-質量剣舞, モーション4-0
	OTM_MOT05A_01_d,	//2002_412, OTM効果音 OTM01, 2do-剣腕, モーション5-0
	OTM_MOT05B_01_a,	//2002_421, OTM効果音 OTM01, Rdo-剣脚, モーション5-1
	OTM_MOT05B_02_a,	//2002_117, OTM効果音 OTM01, Rdo-剣脚, モーション5-2
	OTM_MOT05B_03_a,	//2002_119, OTM効果音 OTM01, Rdo-剣脚, モーション5-3
	OTM_MOT05B_04_a,	//2002_123, OTM効果音 OTM01, Rdo-剣脚, モーション5-3
	OTM_MOT06A_01_d,	//2002_413, OTM効果音 OTM01, 2do-斧腕, モーション6-0
	OTM_MOT06B_01_b,	//2002_423, OTM効果音 OTM01, Rdo-斧脚, モーション6-0
	OTM_MOT06B_02_b,	//2002_113, OTM効果音 OTM01, Rdo-斧脚, モーション6-1
	OTM_MOT06B_03_b,	//2002_114, OTM効果音 OTM01, Rdo-斧脚, モーション6-1
	OTM_MOT06B_04_b,	//2002_115, OTM効果音 OTM01, Rdo-斧脚, モーション6-1
	OTM_MOT06B_05_b,	//2002_162, OTM効果音 OTM01, Rdo-斧脚, モーション6-2
	OTM_MOT06B_06_b,	//2061_008, OTM効果音 OTM01, Rdo-斧脚, モーション6-2
	OTM_MOT07B_01_b,	//2002_414, OTM効果音 OTM01, R-カエル斧, モーション7-0
	OTM_MOT07B_02_b,	//OTM07, 2do-蹴, モーション7-1
	OTM_MOT07B_03_a,	//2002_415, OTM効果音 OTM01, 2do-蹴, モーション7-1
	OTM_MOT08A_01_a,	//2002_424, OTM効果音 OTM01, Rdo-タメ剣脚, モーション8-0
	OTM_MOT08A_02_a,	//2002_416, OTM効果音 OTM01, Rdo-タメ剣脚, モーション8-1
	OTM_MOT08B_01_b,	//2002_417, OTM効果音 OTM01, R-タメ質量剣舞, モーション8-0
	OTM_MOT08B_02_b,	//2002_418, OTM効果音 OTM01, R-タメ質量剣舞, モーション8-1
	OTM_MOT08B_03_b,	//2002_419, OTM効果音 OTM01, R-タメ質量剣舞, モーション8-2
	OTM_MOT10A_01_a,	//2002_433, OTM効果音 OTM01, Ldo-剣腕, モーション10-0
	OTM_MOT10A_02_c,	//2002_434, OTM効果音 OTM01, Ldo-剣腕, モーション10-1
	OTM_MOT11A_01_a,	//2002_435, OTM効果音 OTM01, Ldo-斧腕, モーション11-0
	OTM_MOT11A_02_a,	//2002_436, OTM効果音 OTM01, Ldo-斧腕, モーション11-1
	OTM_MOT12A_01_a,	//2002_437, OTM効果音 OTM01, Ldo-タメ剣腕, モーション12-0
	OTM_MOT12A_02_b,	//2002_438, OTM効果音 OTM01, Ldo-タメ剣腕, タメ動作
	OTM_MOT13A_01_a,	//2002_439, OTM効果音 OTM01, Ldo-タメ斧腕, モーション13-0
	OTM_MOT13A_02_b,	//2002_440, OTM効果音 OTM01, Ldo-タメ斧腕, タメ動作
	OTM_MOT14A_01_a,	//2002_441, OTM効果音 OTM01, 2do-剣腕, モーション14-0
	OTM_MOT14A_02_a,	//2002_442, OTM効果音 OTM01, 2do-剣腕, モーション14-1
	OTM_MOT16A_01_a,	//2002_443, OTM効果音 OTM01, 2do-斧腕, モーション16-0
	OTM_MOT16A_02_a,	//2002_444, OTM効果音 OTM01, 2do-斧腕, モーション16-1
	OTM_MOT17A_01_a,	//2002_445, OTM効果音 OTM01, 2do-タメ剣腕, モーション17-0
	OTM_MOT17A_02_a,	//2002_440, OTM効果音 OTM01, 2do-タメ剣腕, タメ動作
	OTM_MOT18A_01_b,	//2002_446, OTM効果音 OTM01, 2do-タメ斧腕, モーション18-0
	OTM_MOT18A_02_b,	//2002_444, OTM効果音 OTM01, 2do-タメ斧腕, タメ動作
	OTM_MOT19A_01_c,	//2002_447, OTM効果音 OTM01, 2do-ジャスティスタメボタン, モーション19-0
	OTM_MOT19A_02_c,	//2002_448, OTM効果音 OTM01, 2do-ジャスティスタメボタン, モーション19-1
	OTM_MOVE_b,	//2001_024, OTM共通, クイックブースト
	OTM_MSTART_a,	//2002_108, OTM共通, クイックブースト(機体進行)
	OTM_MSTART_b,	//2001_023, OTM共通, 副動力
	OTM_WAIT_a,	//2001_022, OTM共通, 副動力(機体進行)
	STG01_ENV_a,	//3001_051, ステージ共通, 環境ステージ1
	STG02_ENV_a,	//3001_052, ステージ共通, 環境ステージ2
	STG03_ENV_a,	//3001_053, ステージ共通, 環境ステージ3
	STG04_ENV_a,	//3001_057, ステージ共通, 環境ステージ4
	STG05_ENV_a,	//3001_058, ステージ共通, 環境ステージ5
	STG06_ENV_b,
	TITLE_ENV_a,	//1004_004, タイトル画面効果音, 風
	TITLE_OK_a,	//1004_013, タイトル画面効果音, 決定
	TITLE_START_a,	//1004_010, タイトル画面効果音, スタート
	TITLE_TNMT_b,	//1004_022, トーナメントモード, 勝利
	/// <summary>
	/// Num is the cue count only while it is the last member.
	/// </summary>
	Num,
};

/**
 * スプライトコントロールのモード
 */
[Serializable]
public enum kySprControlMode {
	/// <summary>
	/// Values start at 100, so Fade_Out is 101. This keeps them apart from small values, and both
	/// must keep these numbers if stored data or other enums rely on them.
	/// </summary>
	Fade_In = 100,	// フェードイン
		Fade_Out,	// フェードアウト
}

[Serializable]
public enum kySystemMes
{
	// ランク
	Veronica,
	RookieClass,
	HopeClass,
	EliteClass,
	AceClass,
	GrandClass,
	MasterClass,
	SurvivalClass,
	Quaterfainals,
	Semifinals,
	Final,
	Round,
	
	//ステージ
	Stage01,
	Stage02,
	Stage03,
	Stage04,
	
	// OTM
	Cronos,
	Valkyrie,
	Moletar,
	Himiko,
	Kotetsu,
	Odin,
	Thor,
	Drakenor,
	
	// Weapon
	MegaLaser,
	MissileLauncher,
	Drill,
	Camouflage,
	LongBlade,
	Barrage,
	Kamikaze,
	Inferno,
	LightLaser,
	Bazooka,
	MachineGun,
	Grenade,
	BeamRifle,
	A5Missiles,
	Shuriken,
	Bowgun,
	GiantMagnum,
	PileBunker,
	AnchorCannon,
	TrackMines,
	CrossLaser,
	DeathFlame,
	PulseLaser,
	IronPunch,
	AncientHammer,
	Catapult,
	MegaponZ,
	
	// SP
	SP,
	ChangeControl1,
	ChangeControl2,
	RetryGame,
	AreYouSure,
	ControlManual,
	Resume,
	Control,
	QuitGame,
	OK,
	Cancel,
	Yes,
	No,
	Class,
	Challenge,
	YouGotNewWeapon,
	/// <summary>
	/// Numbered runs such as Weapon00 to Weapon18 and Sp00 to Sp07 can be reached by adding an
	/// offset to the first member. Gaps or reordering inside a run would shift that arithmetic.
	/// </summary>
	Weapon00,
	Weapon01,
	Weapon02,
	Weapon03,
	Weapon04,
	Weapon05,
	Weapon06,
	Weapon07,
	Weapon08,
	Weapon09,
	Weapon10,
	Weapon11,
	Weapon12,
	Weapon13,
	Weapon14,
	Weapon15,
	Weapon16,
	Weapon17,
	Weapon18,
	Otm00,
	Otm01,
	Otm02,
	Otm03,
	Otm04,
	Otm05,
	Otm06,
	Otm07,
	Sp00,
	Sp01,
	Sp02,
	Sp03,
	Sp04,
	Sp05,
	Sp06,
	Sp07,
	GaregeExplanation,
	CustomExplanation,
	TourExplanation,
	OtmSpec00,
	OtmSpec01,
	OtmSpec02,
	OtmSpec03,
	OtmSpec04,
	OtmSpec05,
	SpSpec00,
	SpSpec01,
	SpSpec02,
	SpSpec03,
	SpSpec04,
	SpSpecYes,
	SpSpecNo,
	WeaponSpec00,
	WeaponSpec01,
	WeaponSpec02,
	WeaponSpec03,
	WeaponSpec04,
	WeaponSpec05,
	WeaponSpec06,
	WeaponSpec07,
	WeaponSpecYes,
	WeaponSpecNo,
	WeaponSpecNon,
	WeaponSpecSmall,
	WeaponSpecMedium,
	WeaponSpecLarge,
	WeaponSpecSlow,
	WeaponSpecFast,
	Record00,
	Record01,
	Record02,
	Record03,
	Loading01,
	Loading02,
	Loading03,
	Loading04,
	Loading05,
	Loading06,
	Dialog00,
	Dialog01,
	Dialog02,
	Dialog03,
	Dialog04,
	Dialog05,
	Dialog06,
	Dialog07,
	/// <summary>
	/// The tutorial texts follow kyHudTutorial's Msg order one for one, including the _1 and _2
	/// pages, so that an index offset lines them up. Edit both lists together.
	/// </summary>
	Tutorial01,
	Tutorial02,
	Tutorial03,
	Tutorial03_1,
	Tutorial04,
	Tutorial04_1,
	Tutorial04_2,
	Tutorial05,
	Tutorial06,
	Tutorial07,
	Tutorial08,
	Tutorial09,
	Tutorial10,
	Tutorial11,
	Tutorial12,
	Tutorial13,
	Tutorial13_1,
	Tutorial14,
	Tutorial14_1,
	Tutorial15,
	SurResult_Kills,
	SurResult_Time,
	SurResult_Score,
	SurResult_KillsCount,
	SurResult_Second,

	/// <summary>
	/// Num is the total message count only while it remains the last member.
	/// </summary>
	Num,
};
