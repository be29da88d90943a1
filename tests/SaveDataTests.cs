/*
 * Checks save persistence through kySaveDataManager. Values written to a machine slot and to the
 * system options survive saveData and are read back by a second manager. A new manager fills every
 * slot with default weapons and unlock flags. resetSaveGame returns one slot to those defaults and
 * clears its records and survival scores.
 */
using UnityEngine;
using Xunit;

public class SaveDataTests : GameTest
{
    static kySaveDataManager NewManager()
    {
        return Load<kySaveDataManager>(m =>
        {
            // The setup callback passed to Load gives the manager eight empty slots, and the tests
            // index slots 0 to 7.
            m.m_SaveGame = new kySaveGame[8];
            for (int i = 0; i < 8; i++) m.m_SaveGame[i] = new kySaveGame();
        });
    }

    [Fact]
    public void A_saved_machine_slot_and_the_options_are_read_back_by_a_fresh_manager()
    {
        kySaveDataManager first = NewManager();
        kySaveGame slot = first.getSaveGame(2);
        slot.OtmName = "Rex";
        slot.OtmArmL = 7;
        slot.EventFlow = 300;
        first.getSaveSystem().SoundVol = 0.25f;
        first.getSaveSystem().UserOTM = 31;
        first.saveData();

        // The prefs path is set again before the second manager is built, so that manager loads
        // from the store the first one saved to.
        PlayerPrefs.Path = m_prefsPath;
        kySaveDataManager second = NewManager();
        Assert.Equal("Rex", second.getSaveGame(2).OtmName);
        Assert.Equal(7, second.getSaveGame(2).OtmArmL);
        Assert.Equal(300, second.getSaveGame(2).EventFlow);
        Assert.Equal(0.25f, second.getSaveSystem().SoundVol);
        Assert.Equal(31, second.getSaveSystem().UserOTM);
    }

    [Fact]
    public void A_fresh_save_gives_each_machine_its_default_weapons_and_unlocks_only_those()
    {
        kySaveDataManager save = NewManager();
        for (int i = 0; i < 8; i++)
        {
            Assert.Equal(2 * i, save.getSaveGame(i).OtmArmL);
            Assert.Equal(2 * i + 1, save.getSaveGame(i).OtmArmR);
            // Machine i gets arms 2i and 2i+1 and only those two unlock bits: for i = 1 that is
            // arms 2 and 3 and flag 3 << 2 = 12.
            Assert.Equal(3 << (2 * i), save.getSaveGame(i).ArmFlag);
        }
        Assert.Equal(15, save.getSaveSystem().UserOTM);
    }

    [Fact]
    public void Resetting_a_machine_restores_its_defaults_and_deletes_its_records()
    {
        kySaveDataManager save = NewManager();
        save.getSaveGame(1).EventFlow = 800;
        save.getSaveGame(1).ArmFlag = -1;
        save.saveGameRecord(1, 2, new kySaveRecord { ClearTime = 90, AvgHP = 50, Retry = 1 });
        save.saveSurvivalData(1, new[] { 5, 4, 3, 2, 1 });

        save.resetSaveGame(1);

        Assert.Equal(0, save.getSaveGame(1).EventFlow);
        // 12 is machine 1's default flag, so the -1 written above must have been replaced.
        Assert.Equal(12, save.getSaveGame(1).ArmFlag);
        Assert.Equal(0, save.loadGameRecord(1, 2).ClearTime);
        Assert.Equal(new[] { 0, 0, 0, 0, 0 }, save.loadSurvivalData(1));
    }
}
