/*
 * Keeps the game's save data in PlayerPrefs under keys built from a fixed list of prefixes.
 * Per-machine slots, system settings, per-rank battle records and survival scores each use their
 * own key pattern. Awake loads every slot and setting into memory, and later calls either write
 * those fields back or read and write records directly. Loaded values live in shared member
 * objects, which load methods return by reference and save methods overwrite.
 */
using System;
using UnityEngine;

[Serializable]
public class kySaveDataManager : MonoBehaviour
{
    /// <summary>
    /// Keys are prefixes: entries 0–5 get the slot index added ("OtmName2"), 6–10 stand alone,
    /// 11–13 get index_rank ("ClearTime1_3"), and 14 gets index_position.
    /// </summary>
    public static string[] m_SaveName = new[]
    {
        "OtmName", "OtmBody", "OtmArmL", "OtmArmR", "EventFlow", "ArmFlag", "SoundVol", "SEVol", "UserOTM", "SelectOTM", "Tutorial", "ClearTime",
        "AvgHP", "Retry", "Survival"
    };

    /// <summary>
    /// Not created here; it must be filled before Awake, and its length must not exceed
    /// mtDefaultWeps.defaultWep.
    /// </summary>
    public kySaveGame[] m_SaveGame;
    public kySaveSystem m_SaveSystem = new kySaveSystem();
    /// <summary>
    /// One shared object: each loadGameRecord call overwrites it, so an earlier returned result
    /// changes too.
    /// </summary>
    public kySaveRecord m_SaveRecord = new kySaveRecord();
    public int[] m_SurvivalData = new int[5];

    /// <summary>
    /// Writing system settings right after loading stores their defaults as keys on first run;
    /// slots are not written.
    /// </summary>
    public virtual void Awake()
    {
        loadData();
        saveSystem();
    }

    /// <summary>
    /// The default arm bitmask sets one bit per default weapon id: left 3 and right 5 give 8 | 32 =
    /// 40. Because C# masks int shift counts to their low five bits, ids above 31 reuse bits. With
    /// no stored key, OtmBody reads as 0, while resetSaveGame sets it to the slot index.
    /// </summary>
    public virtual void loadData()
    {
        for (var i = 0; i < m_SaveGame.Length; i++)
        {
            var armFlag = 0;
            var armL = (int) mtDefaultWeps.defaultWep[i].wepL;
            var armR = (int) mtDefaultWeps.defaultWep[i].wepR;
            armFlag |= (1 << armL);
            armFlag |= (1 << armR);
            m_SaveGame[i].OtmName = PlayerPrefs.GetString(m_SaveName[0] + i);
            m_SaveGame[i].OtmBody = PlayerPrefs.GetInt(m_SaveName[1] + i);
            m_SaveGame[i].OtmArmL = PlayerPrefs.GetInt(m_SaveName[2] + i, armL);
            m_SaveGame[i].OtmArmR = PlayerPrefs.GetInt(m_SaveName[3] + i, armR);
            m_SaveGame[i].EventFlow = PlayerPrefs.GetInt(m_SaveName[4] + i, 0);
            m_SaveGame[i].ArmFlag = PlayerPrefs.GetInt(m_SaveName[5] + i, armFlag);
        }

        // These defaults apply only when the key is absent.
        m_SaveSystem.SoundVol = PlayerPrefs.GetFloat(m_SaveName[6], 0.5f);
        m_SaveSystem.SEVol = PlayerPrefs.GetFloat(m_SaveName[7], 1.0f);
        m_SaveSystem.UserOTM = PlayerPrefs.GetInt(m_SaveName[8], 15);
        m_SaveSystem.SelectOTM = PlayerPrefs.GetInt(m_SaveName[9]);
        m_SaveSystem.Tutorial = PlayerPrefs.GetInt(m_SaveName[10]);
    }

    /// <summary>
    /// Record and survival keys are not touched here; they are written as soon as their own save
    /// methods run.
    /// </summary>
    public virtual void saveData()
    {
        for (var i = 0; i < m_SaveGame.Length; i++)
        {
            saveGame(i);
        }

        saveSystem();
    }

    public virtual void saveGame(int index)
    {
        PlayerPrefs.SetString(m_SaveName[0] + index, m_SaveGame[index].OtmName);
        PlayerPrefs.SetInt(m_SaveName[1] + index, m_SaveGame[index].OtmBody);
        PlayerPrefs.SetInt(m_SaveName[2] + index, m_SaveGame[index].OtmArmL);
        PlayerPrefs.SetInt(m_SaveName[3] + index, m_SaveGame[index].OtmArmR);
        PlayerPrefs.SetInt(m_SaveName[4] + index, m_SaveGame[index].EventFlow);
        PlayerPrefs.SetInt(m_SaveName[5] + index, m_SaveGame[index].ArmFlag);
    }

    /// <summary>
    /// A missing key reads as 0, so a rank never played returns all zeros.
    /// </summary>
    public virtual kySaveRecord loadGameRecord(int index, int rank)
    {
        m_SaveRecord.ClearTime = PlayerPrefs.GetInt(m_SaveName[11] + index + "_" + rank);
        m_SaveRecord.AvgHP = PlayerPrefs.GetInt(m_SaveName[12] + index + "_" + rank);
        m_SaveRecord.Retry = PlayerPrefs.GetInt(m_SaveName[13] + index + "_" + rank);
        return m_SaveRecord;
    }

    public virtual int[] loadSurvivalData(int index)
    {
        for (var i = 0; i < 5; i++)
        {
            m_SurvivalData[i] = PlayerPrefs.GetInt(m_SaveName[14] + index + "_" + i);
        }

        return m_SurvivalData;
    }

    /// <summary>
    /// Copying into m_SaveRecord first means a later loadGameRecord for the same keys returns the
    /// same values.
    /// </summary>
    public virtual void saveGameRecord(int index, int rank, kySaveRecord record)
    {
        m_SaveRecord.ClearTime = record.ClearTime;
        m_SaveRecord.AvgHP = record.AvgHP;
        m_SaveRecord.Retry = record.Retry;
        PlayerPrefs.SetInt(m_SaveName[11] + index + "_" + rank, m_SaveRecord.ClearTime);
        PlayerPrefs.SetInt(m_SaveName[12] + index + "_" + rank, m_SaveRecord.AvgHP);
        PlayerPrefs.SetInt(m_SaveName[13] + index + "_" + rank, m_SaveRecord.Retry);
    }

    /// <summary>
    /// data needs at least five elements.
    /// </summary>
    public virtual void saveSurvivalData(int index, int[] data)
    {
        for (var i = 0; i < 5; i++)
        {
            PlayerPrefs.SetInt(m_SaveName[14] + index + "_" + i, data[i]);
        }
    }

    public virtual void saveSystem()
    {
        PlayerPrefs.SetFloat(m_SaveName[6], m_SaveSystem.SoundVol);
        PlayerPrefs.SetFloat(m_SaveName[7], m_SaveSystem.SEVol);
        PlayerPrefs.SetInt(m_SaveName[8], m_SaveSystem.UserOTM);
        PlayerPrefs.SetInt(m_SaveName[9], m_SaveSystem.SelectOTM);
        PlayerPrefs.SetInt(m_SaveName[10], m_SaveSystem.Tutorial);
    }

    /// <summary>
    /// Record keys for ranks 0–5 and the five survival keys are deleted, and the rebuilt slot is
    /// written through saveGame. System settings stay as they are.
    /// </summary>
    public virtual void resetSaveGame(int index)
    {
        m_SaveGame[index].OtmName = string.Empty;
        m_SaveGame[index].OtmBody = index;
        m_SaveGame[index].OtmArmL = (int) mtDefaultWeps.defaultWep[index].wepL;
        m_SaveGame[index].OtmArmR = (int) mtDefaultWeps.defaultWep[index].wepR;
        m_SaveGame[index].EventFlow = 0;
        m_SaveGame[index].ArmFlag = 0;
        m_SaveGame[index].ArmFlag |= 1 << (m_SaveGame[index].OtmArmL);
        m_SaveGame[index].ArmFlag |= 1 << (m_SaveGame[index].OtmArmR);
        for (var i = 0; i < 5; i++)
        {
            PlayerPrefs.DeleteKey(m_SaveName[14] + index + "_" + i);
        }
        for (var i = 0; i < 6; i++)
        {
            PlayerPrefs.DeleteKey(m_SaveName[11] + index + "_" + i);
            PlayerPrefs.DeleteKey(m_SaveName[12] + index + "_" + i);
            PlayerPrefs.DeleteKey(m_SaveName[13] + index + "_" + i);
        }
        saveGame(index);
    }

    /// <summary>
    /// Returns the array element; edits to it reach PlayerPrefs only through saveGame or saveData.
    /// </summary>
    public virtual kySaveGame getSaveGame(int index)
    {
        return m_SaveGame[index];
    }

    public virtual kySaveSystem getSaveSystem()
    {
        return m_SaveSystem;
    }

    public virtual void allOpenFlag()
    {
    }

    public virtual void Main()
    {
    }
}
