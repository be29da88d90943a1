/*
 * Holds fixed game data in static arrays, which callers read by index without creating an
 * instance, even though both classes derive from MonoBehaviour. BelvevexDefaultWeps pairs two
 * eWeapon values, and mtDefaultWeps.defaultWep lists eight such pairs. mtInfo keeps display text:
 * weaponInfo follows weapon numbers, otmInfo follows OTM numbers, and spWeaponInfo is a third
 * list. Each English array has a _JP array of the same length (19, 8 and 8 entries), so one index
 * picks the matching text in either language. Each string carries its own \n breaks, so a
 * description comes already split into lines.
 */
using UnityEngine;

/// <summary>
//デフォルト武器定数構造体
/// </summary>
[System.Serializable]
public struct BelvevexDefaultWeps
{
	/// <summary>
	/// Sets both fields in one call, and every entry of defaultWep is built through it. A struct
	/// created without this constructor, such as new BelvevexDefaultWeps() or an unfilled array
	/// slot, holds default(eWeapon) in both fields instead.
	/// </summary>
	public BelvevexDefaultWeps(eWeapon in_wepL, eWeapon in_wepR)
	{ wepL = in_wepL; wepR = in_wepR;}
	/// <summary>
	/// First weapon of a pair, taken from the first constructor argument. For example, entry 0 of
	/// defaultWep gives lightlaser here and bazooka in wepR. The field is public so that Unity
	/// serializes it, because the struct is marked System.Serializable.
	/// </summary>
	public eWeapon		wepL;
	/// <summary>
	/// Second weapon of a pair. Nothing here keeps it different from wepL, so a pair may hold the
	/// same weapon twice.
	/// </summary>
	public eWeapon		wepR;
}



/// <summary>
//デフォルト武器定数クラス
/// </summary>
[System.Serializable]
public class mtDefaultWeps : MonoBehaviour
{
	/// <summary>
	//デフォルト武器定数
	/// </summary>
	public static BelvevexDefaultWeps[] defaultWep = {
		new BelvevexDefaultWeps(eWeapon.lightlaser, eWeapon.bazooka)
		
		,new BelvevexDefaultWeps(eWeapon.machinegun, eWeapon.grenade)
		
		,new BelvevexDefaultWeps(eWeapon.beamrifle, eWeapon.missile)
		
		,new BelvevexDefaultWeps(eWeapon.karasu, eWeapon.bowgun)
	    
		,new BelvevexDefaultWeps(eWeapon.magnum, eWeapon.pilebunker)
		  
		,new BelvevexDefaultWeps(eWeapon.cannon, eWeapon.mine)
		 
		,new BelvevexDefaultWeps(eWeapon.crosslaser, eWeapon.deathframe)
		
		,new BelvevexDefaultWeps(eWeapon.pulselaser, eWeapon.rocketpunch)
    		
	};

	
}

/// <summary>
//マッチ情報定数構造体
/// </summary>
[System.Serializable]
public class mtInfo : MonoBehaviour
{
	/// <summary>
	//武器情報定数
	/// </summary>
	
	//以下の順番は武器番号に対応している
	public static string[] weaponInfo = {
		"Laser weapon with a weak single"+"\n"+"shot but has auto-fire capability.",
		"Fires 3 rockets in succession for"+"\n"+"massive damage. However, its"+"\n"+"launch timing is unpredictable.",
		"Its single shot is weak,"+"\n"+"but can be fired automatically.",		
		"Explodes upon contact with"+"\n"+"a wall or ground unleashing"+"\n"+"damage within a fixed area. ",
		"High output beam weapon"+"\n"+"that deals BP damage.",
		"Simultaneously fires"+"\n"+"5 missiles in a spread.",
		"Simultaneously fires"+"\n"+"up to 3 shurikens with homing ability.",
		"Fires 5 arrows in rapid succession.",

		"Rapid and auto-fire ability.",
		"The strongest weapon of them all,"+"\n"+"but range is very limited.",
		"Deals massive HP damage,"+"\n"+"but ammo is limited and"+"\n"+"reload time lengthy.",
		"Flies towards any enemy that comes within"+"\n"+"range. Explodes on impact for BP damage.",
		"Fires 2 rounds of cross-shaped"+"\n"+"lasers in quick succession.",
		"Unleashes a roaring pillar of fire.",
		"Rapid-fire beam cannon"+"\n"+"with wide attack range.",
		"Unleashes a punch with"+"\n"+"superior homing ability.",

		"Take aim like a hunter never letting"+"\n"+"a chance to attack pass you by.",
		"Fire in the hole!!!",
		"Testing, testing, one, two, three!",
	};
    /// <summary>
    //武器情報定数 JP Ver.
    /// </summary>
    public static string[] weaponInfo_JP = {
		"１発の威力は低いが連射できるレーザー武器",
		"３基のミサイルを連射する武器\n発射タイミングに癖はあるが威力は高い",
		"１発の威力は低いが連射できる実弾武器",
		"地面や壁に着弾後一定範囲にダメージを与える武器",
		"ＢＰダメージを重視した出力の高いビーム武器",
		"同時に５基のミサイルを放射状に発射する武器",
		"ホーミング性能を持つ手裏剣を発射する武器\n３枚同時に発射される",
		"連続して５本の矢を発射する武器",

		"撃ち出しが早く連続で撃てる武器",
		"全アームウエポンの中で最も高い威力を誇る武器\n射程は非常に短い",
		"ＨＰダメージを重視した高い威力の武器\n装弾数が少なく、リロード時間も長い",
		"索敵範囲に入った敵に向かって飛んで行き爆発する\nＢＰダメージを重視",
		"十字型のレーザーを２発連射する武器",
		"紅蓮の火柱を放出する武器",
		"輪のようなビームを連射する武器\n攻撃範囲が広い",
		"誘導性の高いパンチを発射する",

		"チャンスを逃さずハンターのように狙う",
		"一球入魂！！",
		"本日は晴天なり！！",
	};

	
	//以下の順番はOTM番号に対応している
	public static string[] otmInfo = {
		"Slow movement but high HP.\n"+
		"An ideal mech for frontal assaults.",

		"What it lacks in BP, it makes up"+"\n"+
		"for with high speed and abundant HP."+"\n"+
		"Suited for long range combat.",

		"Well-rounded in all areas, this mech"+"\n"+
		"is able to adapt to any combat style.",

		"Top speed at the cost of low BP. Swiftly"+"\n"+
		"attack the enemy at every opportunity.",

		"Short jump duration, but average in all"+"\n"+
		"other stats. Excels in ground combat.",
		
		"Its extremely high BP means balance"+"\n"+
		"errors rarely occur. Take advantage"+"\n"+
		"of enemy mechs with inferior BP. ",

		"Very low BP, but high HP and speed. Able"+"\n"+
		"to remain in the air for long periods of"+"\n"+
		"time, this mech is ideal for aerial combat. ",

		"Slow movement but boasts a very"+"\n"+
		"high HP, this ultra robust mech"+"\n"+
		"can enter the battle with absolute abandon.",

	};

    /// <summary>
    //OTM情報定数 JP Ver.
    /// </summary>
    public static string[] otmInfo_JP = {
		"移動速度は遅いがＨＰ値が高いボディ\n常に敵を正面に捕らえる戦い方が有効",			//MixedType
		"ＢＰ値は高くないが移動速度とＨＰ値が高めのボディ\n間合いを意識した戦い方が有効",	//AttackType
		"平均的な性能を持っているボディ\n状況に応じて様々な戦い方が可能",					//NormalType
		"ＢＰ値は低いが最速の移動速度を持つボディ\n移動速度を生かして敵の隙を突く事が可能",	//SpeedType
		"ジャンプ滞空力は低いが、他は平均的な性能を持つボディ\n地上戦を主体とした戦い方が有効",	//GroundType
		"ＢＰ値が非常に高くバランスエラーになりにくいボディ\n少ないＢＰゲージ回復回数で戦いを有利に進める事が可能",//AlmostNoBalanceErrorType
		"ＢＰ値は非常に低いが、ＨＰ値・移動速度の性能が高いボディ\n高いジャンプ滞空力で空中戦を制する事が可能",//SkyType
		"移動速度は遅いが、ＨＰ値が非常に高いボディ\n高いＨＰ値を生かした大胆な作戦が可能",	//DifficultToDefeatType
	};

	/// <summary>
	//特殊武器解説定数
	/// </summary>
	public static string[] spWeaponInfo = {
		"Fires a straight, high output penetrating "+"\n"+"laser. Be warned that you will be unable"+"\n"+"to move while laser is being fired. ",
		"Simultaneously launches 12 homing missiles."+"\n"+"Missiles will not home when fired at close"+"\n"+"range so be sure to keep some distance.",
		"Fires a giant homing drill into ground."+"\n"+"Target enemy with crosshair before"+"\n"+"weapon resurfaces for attack.",
		"Special ability allows mech to turn"+"\n"+"invisible. BP gauge will continue"+"\n"+"to deplete while invisible.",
		"Deal HP damage as you mow down your"+"\n"+"enemies with this massive blade.",
		"Fires 5 powerful missiles in"+"\n"+"succession. However, it takes"+"\n"+"some time to ready the missiles.",
		"Transforms into a ship that is able"+"\n"+"to move left and right as it charges"+"\n"+"into the enemy for massive damage.",
		"Fires 3 strong, slow moving,"+"\n"+"homing missiles. Strong finisher.",
		
	};
	
	/// <summary>
	//特殊武器解説定数 JP Ver.
	/// </summary>
	public static string[] spWeaponInfo_JP = {
		"OTM正面に高出力レーザーを発射する"+"\n"+"発射時にOTMを停止させるので注意が必要",
		"１２本の誘導ミサイルを一斉に発射し敵を攻撃"+"\n"+"発射時、敵との距離が近いと誘導できないので間合いが重要",
		"OTM下方に巨大な誘導ドリルを撃ち込み敵をねらう"+"\n"+"地面から出てくるタイミングをはかり敵を止めることが重要",
		"発動するとOTMを見えなくすることが出来る"+"\n"+"発動中はＢＰゲージを消費するので注意が必要",
		"巨大なブレードで敵をなぎ払いＨＰダメージを狙う"+"\n"+"敵の着地など使用タイミングが重要",
		"連続で攻撃力の高いミサイルを５発、発射する"+"\n"+"発射態勢に入るまでに時間が掛かるので注意が必要",
		"変形後猛スピードで敵に突進し大ダメージを与える"+"\n"+"突進中も左右移動を使って敵を逃さないことが重要",
		"誘導性の高いミサイルを３基発射する"+"\n"+"弾速は遅いが威力は高い、間合いを見極め全弾命中を狙う",
	};

}
