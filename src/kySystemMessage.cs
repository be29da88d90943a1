/*
 * Holds the game's player-facing text as two static string tables, one English and one Japanese,
 * and hands out one of them according to the device's system language. Callers receive a whole
 * array and read entries by position, so an entry's meaning comes from its index, not its text.
 * Nothing here writes to either table. Because the arrays are static, every instance and every
 * caller share the same two objects, and Unity does not serialize them into scenes or prefabs.
 */
using System;
using UnityEngine;

[Serializable]
public class kySystemMessage : MonoBehaviour
{
    /// <summary>
    /// Entries come in fixed groups: a name, seven titles ending in a space, four round words, four
    /// stage names, eight mech names, eight special-weapon names, nineteen arm-weapon names plus
    /// "SP", menu and dialog words, nineteen weapon descriptions in the same order as the names,
    /// eight mech blurbs, eight special-weapon blurbs, three hints, stat labels, four record
    /// labels, six tips, eight confirmation prompts, twenty tutorial pages and six score words.
    /// Adding or removing one entry shifts every later index, so any caller using a fixed position
    /// would read the wrong text.
    /// </summary>
    public static string[] vSystemMessage = new[]
    {
        "Veronica", "Rookie ", "Hope ", "Elite ", "Ace ", "Grand ", "Master ", "Survival ", "Quaterfainals", "Semifinals", "Final", "Round",
        "Ex-Air Troops Base", "Immigrant Ghost Town", "National Battle Arena", "Battle Sector Ruins",
        "Cronos", "Valkyrie", "Moletar", "Himiko", "Kotetsu", "Odin", "Thor", "Drakenor",
        "Mega Laser", "Missile Launcher", "Drill", "Camouflage", "Long Blade", "Barrage", "Kamikaze", "Inferno", "Light Laser", "Bazooka", "Machine Gun", "Grenade", "Beam Rifle", "A5 Missiles", "Shuriken", "Bowgun", "Giant Magnum", "Pile Bunker", "Anchor Cannon", "Track Mines", "Cross Laser", "Death Flame", "Pulse Laser", "Iron Punch", "Ancient Hammer", "Catapult", "Megapon Z", "SP",
        "Change to Control Type 1", "Change to Control Type 2", "Retry game?", "Are you sure?",
        " Controls\n\nTouch or Tap: Fire weapon\nSlide: Move cursor\nGear cursor: OTM Movement\n(B)(L)(R) buttons: Weapon select\n\nBinocular button: Search\nUp button: Jump",
        "Resume Battle", "Controls", "Quit Battle", "OK", "Cancel", "Yes", "No", "Class", "Challenge",

        "\n\nYou've acquired new weapons.\n",

        "Laser weapon with a weak single shot\nbut has auto-fire capability.",
        "Fires 3 rockets in succession for massive\ndamage. However, its launch timing is\nunpredictable.",
        "Its single shot is weak,but can be\nfired automatically.",
        "Explodes upon contact with a wall or\nground unleashing damage within a fixed\narea.",
        "High output beam weapon that deals BP\ndamage.",
        "Simultaneously fires 5 missiles in a\nspread.",
        "Simultaneously fires up to 3 shurikens\nwith homing ability.",
        "Fires 5 arrows in rapid succession.",
        "High velocity and rapid-firing weapon.",
        "The strongest weapon of them all,but\nrange is very limited.",
        "Deals massive HP damage,\nbut ammo is\nlimited and reload time lengthy.",
        "Flies towards any enemy that comes\nwithin range. Explodes on impact for BP damage.",
        "Fires 2 rounds of cross-shaped lasers\nin quick succession.",
        "Unleashes a roaring pillar of fire.",
        "Rapid-fire beam cannon with wide attack\nrange.",
        "Unleashes a punch with superior homing\nability.",
        "Take aim like a hunter never letting a\nchance to attack pass you by.",
        "Fire in the hole!!!",
        "Testing, testing, one, two, three!",

        // mech class
        "Slow movement but high HP.\nAn ideal mech for frontal assaults.",
        "What it lacks in BP, it makes up for\nwith high speed and abundant HP.\nSuited for long range combat.",
        "Well-rounded in all areas, this mech is\nable to adapt to any combat style.",
        "Top speed at the cost of low BP. Swiftly\nattack the enemy at every opportunity.",
        "Short jump duration, but average in all\nother stats. Excels in ground combat.",
        "Its extremely high BP means balance\nerrors rarely occur. Take advantage of\nenemy mechs with inferior BP. ",
        "Very low BP, but high HP and speed. Able\nto remain in the air for long periods of\ntime, this mech is ideal for aerial combat. ",
        "Slow movement but boasts a very\nhigh HP, this ultra robust mech\ncan enter the battle with absolute abandon.",

        // mech body gimmick
        "Fires a straight, high output penetrating \nlaser. Be warned that you will be unable\nto move while laser is being fired. ",
        "Simultaneously launches 12 homing\nmissiles.Missiles will not home when fired at\nclose range so be sure to keep some distance.",
        "Fires a giant homing drill into ground.\nTarget enemy with crosshair before\nweapon resurfaces for attack.",
        "Special ability allows mech to turn\ninvisible. BP gauge will continue to\ndeplete while invisible.",
        "Deal HP damage as you mow down your\nenemies with this massive blade.",
        "Fires 5 powerful missiles in succession.\nHowever, it takes some time to ready the\nmissiles.",
        "Transforms into a ship that is able to\nmove left and right as it charges into\nthe enemy for massive damage.",
        "Fires 3 strong, slow moving,homing\nmissiles. Strong finisher.",

        "Select the mode you wish to play.",
        "Change equipped left and right arm\nweapons.",
        "Acquire new weapons by clearing\neach tournament class.",

        "HP\n", "BP\n", "Speed\n", "Jump BP\n", "Search BP\n", "Jump Duration\n",
        "HP Damage\n", "BP Damage\n", "Power-up Time\n", "Homing\n", "Reload Time\n", "Yes", "No",

        "HP Damage\n", "BP Damage\n", "Range\n", "Speed\n", "Ammo\n", "Homing\n", "Knockback\n", "Reload Time\n", "Yes", "No",
        "None", "Small", "Medium", "Large", "Slow", "Fast",

        "\n\nClear Time ", "\nAvg.HP ", "\nRetry ", "\n\nNo Data.",

        "Laser weapons deal more damage\nto BP than conventional weapons.",
		"Conventional weapons deal more\ndamage to HP than laser weapons.",
        "When entering balance error, the scattering\nfragments can be seen for an instant.\nIf you repair it accordingly, you can recover quickly!",
        "All operations are disabled while recovering BP,\nso be wary of enemy attacks!",
        "Take care when the special weapon\nis fully charged, as the BP gauge will slowly decrease.",
        "If the enemy's HP is not reduced to 0\nwithin the time limit, the battle will end in defeat!",

        "\n\n\nDelete progress and weapon\ndata for this machine?\n(This data cannot be restored).",
        "\n\n\nParticipate in this tournament class?",
        "\n\n\nTest drive the machine?",
        "\n\n\nStart the Overturn tutorial?",
        "\n\n\nChange to control type 1?\n(Touch and drag).",
        "\n\n\nChange to control type 2?\n(Trackball movement).",
        "\n\n\nLeave the battle and return\nto the garage?",
        "\n\n\nRetry the battle?",

        // tutorial
        "<Tutorial>\n\n\n\nThe basic rules and operation tutorial\nwill now begin.",
        "<Victory Conditions>\n\n\nWin the battle by\nattacking the enemy\nOverturn Machine and\nreducing their HP to zero.",
        "<Attack>\n\n\nAutomatic weapons can be\nfired by holding down on\nthe screen or the\ntrackball while semi-\nautomatic weapons are\nfired by tapping.",
        "<Attack Enemy OTM>\n\n\n\nTry touching the screen and hit the\nenemy with an attack.",
        "<Cursor Movement>\n\n\nAim by moving the cursor\naround the screen. Do\nthis by touching the\nscreen or the trackball.",
        "<Camera Movement>\n\n\nRotate the camera my\nmoving the cursor to the\nedge of the screen in\nthe direction you want\nto turn.",
        "<OTM Movement>\n\n\nMove your OTM by moving\nthe gear cursor located\non the lower left\nportion of the screen.",
        "<OTM Movement>\n\n\n\nTry moving your machine around.",
        "<Weapon Select>\n\n\n\nAn OTM is equipped with 3 weapons:\nThe left arm, right arm and the special\nweapon.",
        "<Switch Weapon and Attack>\n\nActive weapons are\nindicated by the (L)(R)\n(B) buttons near the\ntrackball. Activate the\nright weapon and attack\nthe enemy.",
        "<Weapon Select>\n\n\n\nIn this way, you can adjust to\nbattlefield conditions by switching\nweapons on/off.",
        "<Special Weapon>\n\nEach machine is also\nequipped with a powerful\nspecial weapon (B).\nCharge it up by holding\ndown on the screen or\ntrackball, then release\nto fire.",
        "<Special Weapon>\n\n\n\nTake care as the BP gauge will slowly\ndeplete while the weapon is fully\ncharged. Switch to the special weapon\nusing the (B) button and try firing it.",
        "<Special Weapon>\n\n\n\nThe special weapon is extremely powerful\nand after firing it once, it will start\nto reload slowly. Try using it at the\nmost opportune time.",
        "<Search and Jump>\n\n\nSearch and jump by\ntouching the binocular\nand up arrow buttons.\nUsing either ability\ndepletes some BP.",
        "<BP Recovery>\n\n\nYou can recover lost BP\nby holding down the BP\nbutton located below the\nBP gauge.",
        "<Balance Error>\n\n\n\nBeing hit by an attack that ends up\nfully depleting the BP gauge will\nresult in the machine losing balance and\nentering a balance error state.",
        "<Balance Error>\n\n\n\nIn this condition, the machine is\ndefenceless and could receive further\nenemy attacks You must quickly repair\nthe error fragments to recover.",
        "<Balance Error Recovery>\n\n\n\nThe error fragments can be dragged\nacross the screen. Place the fragment\nin the holes with the same shape and\nrecover your balance.",
        "<Tutorial End>\n\n\n\nThat's it! The basic operations tutorial\nis now finished. Now try to defeat the\nenemy OTM.",
        "KILLS", "TIME LEFT", "TOTAL SCORE", string.Empty, "Seconds", "Num",
    };

    public static string[] vSystemMessage_JP = new[]
    {
        "ベロニカ", "ルーキー", "ホープ", "エリート", "エース",
        "グランド", "マスター", "サバイバル", "準々決勝", "準決勝", "決勝", "回戦",
        "旧空中軍事基地", "放棄された移民都市", "OTM国立競技場", "旧移民宇宙船：競技区画",
        "クロノス", "バルキリー", "ロンギヌス", "ヒミコ", "コテツ", "オーディン", "トール", "ルシファ",
        "レーザーギミック", "ランチャーギミック", "ドリルギミック", "カモフラギミック", "ブレードギミック", "カノンギミック", "スマッシュギミック", "ファイアギミック",
        "ライトレーザー", "３連バズーカ", "MGマシンガン", "グレネード", "ビームライフル", "A５ミサイル", "三羽カラス", "5連式ボウガン",
        "４４マグナム", "パイルバンカー", "アンカーカノン", "追尾アルファ機雷", "クロスレーザー", "デスフレイム", "パルスレーザー", "アイアンパンチ",
        "柳生ハンマー", "メカピッチャー", "メガポンＺ", "SP",
        "操作タイプ１に変更", "操作タイプ２に変更", "再戦しますか?", "よろしいですか?",
        "\u3000コントローラの説明\n\nタッチorタップ:武器発射\nスライド:カーソル操作\n\nギアカーソル:マシン移動\n(B)(L)(R):武器チェンジ\n\n双眼鏡アイコン:サーチ\n矢印アイコン:ジャンプ",
        "バトルに戻る", "操作説明", "バトルを終了する", "閉じる", "もどる", "はい", "いいえ", "クラス", "チャレンジ",
        "\n\n新しい武器を入手しました。\n",

        "１発の威力は低いが連射できるビーム武器",
        "３基のミサイルを連射する武器\n発射タイミングに癖はあるが威力は高い",
        "１発の威力は低いが連射できる実弾武器",
        "地面や壁に着弾後一定範囲に\nダメージを与える武器",
        "BPダメージを重視した出力の高いビーム武器",
        "同時に５基のミサイルを放射状に発射する武器",
        "ホーミング性能を持つ手裏剣を発射する武器\n３枚同時に発射される",
        "連続して５本の矢を発射する武器",
        "撃ち出しが早く連続で撃てる武器",
        "全アームウエポンの中で最も高い威力を誇る武器\n射程は非常に短い",
        "HPダメージを重視した高い威力の武器\n装弾数が少なく、リロード時間も長い",
        "索敵範囲に入った敵に向かっていき爆発する\nBPダメージを重視",
        "十字型のレーザーを２発連射する武器",
        "紅蓮の火柱を放出する武器",
        "輪のようなビームを連射する武器\n攻撃範囲が広い",
        "誘導性の高いパンチを発射する",
        "チャンスを逃さずハンターのように狙う",
        "一球入魂！！",
        "本日は晴天なり！！",

        // mech class
        "移動速度は遅いがHP値が高いボディ\n常に敵を正面に捕らえる戦い方が有効",
        "BP値は高くないが移動速度とHP値が高めのボディ\n間合いを意識した戦い方が有効",
        "平均的な性能を持っているボディ\n状況に応じて様々な戦い方が可能",
        "BP値は低いが最速の移動速度を持つボディ\n移動速度を生かして敵の隙を突く事が可能",
        "ジャンプ滞空力は低いが、\n他は平均的な性能を持つボディ\n地上戦を主体とした戦い方が有効",
        "BP値が高くバランスエラーになりにくいボディ\n少ないBPゲージ回復回数で戦いを有利に\n進める事が可能",
        "BP値は低いが、HP値・移動速度が高いボディ\n高いジャンプ滞空力で空中戦を制する事が可能",
        "移動速度は遅いが、HP値が非常に高いボディ\n高いHP値を生かした大胆な作戦が可能",

        // mech body gimmick
        "OTM正面に高出力レーザーを発射する\n発射時にOTMを停止させるので注意が必要",
        "１２本の誘導ミサイルを一斉に発射し敵を攻撃\n発射時、敵との距離が近いと誘導できないので\n間合いが重要",
        "OTM下方に巨大な誘導ドリルを撃ち込み敵をねらう\n地面から出てくるタイミングをはかり敵を止めることが重要",
        "発動するとOTMを見えなくすることが出来る\n発動中はBPゲージを消費するので注意が必要",
        "巨大なブレードで敵をなぎ払いHPダメージを狙う\n敵の着地など使用タイミングが重要",
        "連続で攻撃力の高いミサイルを５発、発射する\n発射態勢に入るまでに時間が掛かるので注意が必要",
        "変形後猛スピードで敵に突進し大ダメージを与える\n突進中も左右移動を使って敵を逃さないことが重要",
        "誘導性の高いミサイルを３基発射する\n弾速は遅いが威力は高い、間合いを見極め全弾命中を狙う",

        "遊びたいモードをタッチして選んでください",
        "OTMカスタマイズではオーバーターンマシンの\n左右アームウエポンの変更が可能です",
        "トーナメントでは各クラスをクリアすることで\n新しい武器を入手することが可能です",

        "HP\n", "BP\n", "移動速度\n", "ジャンプBP\n", "サーチBP\n", "ジャンプ滞空\n",
        "HP ダメージ\n", "BP ダメージ\n", "発射時間\n", "誘導性\n", "リロード時間\n", "あり", "なし",

        "HP ダメージ\n", "BP ダメージ\n", "射程\n", "弾速\n", "装弾数\n", "誘導性\n", "ノックバック\n", "リロード時間\n", "あり", "なし",
        "なし", "小", "中", "大", "小", "大",

        "\n\nクリア時間 ", "\n平均HP ", "\nリトライ ", "\n\nデータがありません",

        "実弾武器よりレーザー武器の方が\nBPゲージを多く削ることができ、\nバランスエラーを狙いやすい！",
        "レーザー武器より実弾武器の方が\nHPを多く削ることができるぞ！",
		"バランスエラーした時、飛び散る瞬間が見えるので\nその通りにパーツを修復するすれば、簡単に復帰できるぞ！",
		"BP回復中は全ての操作ができない状態！\n敵の攻撃に注意だ！",
		"Bギミックが発動中はBPゲージが徐々に\n減っていくから注意が必要だ！",
		"制限時間内に敵のHPを０にしないと\nバトルに敗北してしまうぞ！",

        "\n\n\nこのマシンの進行・武器データを\n削除してもよろしいですか？\n（削除したデータは戻せません）",
        "\n\n\nこのクラスのトーナメントに\n参加してもよろしいですか？",
        "\n\n\nオーバーターンの試乗テストを\n開始してもよろしいですか？",
        "\n\n\nオーバーターンのチュートリアル\nを開始してもよろしいですか？",
        "\n\n\nタイプ１に変更しますか？\n（タッチとトラックボールの両方で\nカーソル操作できます）",
        "\n\n\nタイプ２に変更しますか？\n（トラックボールのみで\nカーソル操作できます）",
        "\n\n\nバトルを終了してガレージに\n戻ります。よろしいですか？",
        "\n\n\nもう一度再戦しますか？",

        // tutorial
        "＜チュートリアル＞\n\n\n\nこれからバトルでの基本操作とルールの\nチュートリアルを行います",
        "＜勝利条件について＞\n\n\nバトルでは対戦するOTMを\n攻撃して、HPを０にすれば\nバトルに勝利できます",
        "＜攻撃方法について＞\n\n\nマシンガンなどの連射武器は\n画面にタッチ＋ホールド、\nライフルなどの単射武器は\n画面をタップすることで\n攻撃することができます。\n(トラックボール操作も同様)\n",
        "＜Mission：敵のOTMに攻撃＞\n\n\n\nそれでは、画面をタッチ＋ホールドして\n画面奥の敵に攻撃を当ててみましょう",
        "＜カーソルの移動について＞\n\n攻撃場所は画面のカーソルを\n動かして自由に指定できます\n\n画面にタッチしてカーソルを\n移動するか、画面右下の\nトラックボールでカーソル\nを移動できます",
        "＜カメラの移動について＞\n\n\nカーソルが画面の端に行くと\nカーソルの方向にカメラを\n向かせることができます",
        "＜OTMの移動について＞\n\n\nマシンの移動は画面左下の\nギアカーソルをスライドして\n移動させることができます",
        "＜Mission：OTMの移動＞\n\n\n\nギアカーソルを動かして、マシンの移動操作\nをやってみましょう",
        "＜発射武器のチェンジについて１＞\n\nバトルで使用できる武器は３つがあります\n\n左アームウエポン(L)\n右アームウエポン(R)\nボディギミック(B)",
        "＜Mission：武器のチェンジと攻撃＞\n\n\n画面右下にある(L)(R)(B)が\n発射する武器を表しています\n\n現在(L)が発射状態になって\nいるので、(R)にタッチして\n(R)武器で攻撃しましょう。",
        "＜発射武器のチェンジについて２＞\n\n\n\n戦いの状況に合わせて使用したい\n武器(L)、(R)、(B)をON／OFFしましょう",
        "＜ボディギミック(B)の攻撃＞\n\nそれぞれマシンには強力な\n必殺武器が搭載されています\n\n(B)に武器をチェンジして\n画面をタッチ＋ホールドして\n発射ゲージをMAXまで溜めて\n離すことで発射することが\nできます",
        "＜Mission：ボディギミック(B)で攻撃＞\n\n\nゲージがMAX溜まっている状態ではBPゲージ\nが減少します\n\nボディギミック(B)に切り替え、\n発射してみましょう",
        "＜ボディギミック(B)について＞\n\n\n\nボディギミックは強力な必殺武器のため\n一度使ったらリロードになります\nここぞというときに狙って使いましょう",
        "＜サーチとジャンプ＞\n\n\n画面下の双眼鏡アイコンは\n敵をサーチ、矢印アイコンは\nジャンプができます\n\n使用するとBPゲージを\n消費します",
        "＜BPゲージの回復について＞\n\n\nBPゲージを消費しても\n回復できます\n\n画面中央下にあるBPボタンを\n長押しすると徐々に回復する\nことができます",
        "＜BPゲージとバランスエラーについて＞\n\n\n\nBPゲージが少ない時に攻撃されてBPゲージが\n完全になくなってしまうとマシンの\nバランスを失い、バランスエラーとなります",
        "＜バランスエラーについて＞\n\n\n\nこの状態では、マシンは無防備になります\n\n敵に狙い撃ちにされてしまうので\n素早くエラーパーツを修復しましょう",
        "＜Mission：バランスエラーを修復＞\n\n\nエラーパーツにタッチして移動ができます\n\n飛び散ったエラーパーツを素早く、同じ形の\nエラーホールに入れて修復しましょう",
        "＜チュートリアル終了＞\n\n\n以上で、基本操作とルールのチュートリアル\nは終了となります。\n\nそれでは最後にバトルの練習戦を行います\n今までの操作を思い出して倒しましょう",
        "撃破数", "残り時間", "TOTAL SCORE", "機", "秒", "Num",
    };

    /// <summary>
    /// Returns the static array itself, not a copy, so a caller that writes an element changes that
    /// text for every later caller. The result depends only on the system language at the moment of
    /// the call.
    /// </summary>
    public static string[] getSystemMessage()
    {
        // Application.systemLanguage is a SystemLanguage enum, and ToString gives the member's
        // name, so the test below is an exact, case-sensitive match against that name.
        var language = Application.systemLanguage.ToString();
        // Every other value, including Unknown, falls back to English: a German device, for
        // example, gets vSystemMessage.
        return language == "Japanese" ? vSystemMessage_JP : vSystemMessage;
    }

    public virtual void Main()
    {
    }
}
