using UnityEngine;

[System.Serializable]
public class kySaveRecord
{
    // 最速クリアタイム
    public int      ClearTime;

    // 平均被弾数
    public int      AvgHP;

    // リトライ回数
    public int      Retry;
}

[System.Serializable]
public class kySaveGame
{
    // オリジナルマシーン作成で使用したパーツの名前
    public string       OtmName;

    // 使用パーツのインデックス
    public int          OtmBody;
    public int          OtmArmL;
    public int          OtmArmR;

    // イベント進行
    public int          EventFlow       = 0;
    // アームウェポンフラグ 1 = Rookie,  2 = Novice,  4 =Elite, 8 = Ace,  16 = Grand
    public int          ArmFlag         = 0;
}

/// <summary>
/// System settings saved apart from game progress; Title writes the two volumes here when options
/// close.
/// </summary>
[System.Serializable]
public class kySaveSystem
{
    // サウンド音量
    public float            SoundVol;

    // SE音量
    public float            SEVol;

    // ユーザOTM
    public int              UserOTM;

    // 前回起動時に選んだマシーン
    public int              SelectOTM;

    // チュートリアルを見たかどうか
    public int              Tutorial;
}
