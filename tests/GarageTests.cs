/*
 * Drives the Garage scene's menus with host taps and checks Garage fields, on-screen sprite texts
 * and PlayerPrefs keys. Tests seed the save through PlayerPrefs and static Garage fields before
 * Open, which starts the scene, runs the commands and returns the live Garage. Won imitates a
 * return from battle by writing the result, match record and vUserEventFlow that the Garage reads
 * on start. Several tests tap until the scene changes, then check the game info handed to
 * "mtGameScene".
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GarageTests : GameTest
{
    Garage Open(string commands = "wait 2")
    {
        // Find returns null when the scene holds no Garage.
        m_host.Start("Garage");
        Play(commands);
        return Find<Garage>();
    }

    [Fact]
    public void A_first_launch_opens_machine_select_and_the_arrows_cycle_the_unlocked_machines()
    {
        Garage garage = Open();
        // A fresh save opens machine select on Cronos.
        Assert.Equal(ekySelectFlow.MachineSel, garage.m_eSelFlow);
        Assert.Equal("Cronos", garage.m_SpriteText[(int)ekySprText.MachineName].Text);
        Play("tap ArrowRButton\nwait 1");
        Assert.Equal("Valkyrie", garage.m_SpriteText[(int)ekySprText.MachineName].Text);
        Assert.Equal(eOTM.Serena, garage.m_ModelViewer.m_player.m_OTM.m_otmType);
        // Valkyrie's spec text starts with stats row 1's maximum HP.
        Assert.StartsWith(mtParams.otmStats[1].maxHP + "\n", garage.m_SpriteText[(int)ekySprText.MachineSpec2].Text);
        Play("tap ArrowLButton\nwait 1\ntap ArrowLButton\nwait 1");
        // Left from Valkyrie gives Cronos, and a further left wraps to Himiko.
        Assert.Equal("Himiko", garage.m_SpriteText[(int)ekySprText.MachineName].Text);
        // A press released before its press animation ends still counts.
        Play("hold ArrowRButton\nrelease\nwait 1");
        // Right from Himiko wraps back to Cronos.
        Assert.Equal("Cronos", garage.m_SpriteText[(int)ekySprText.MachineName].Text);
    }

    [Fact]
    public void Deleting_a_machine_after_yes_resets_its_save()
    {
        PlayerPrefs.SetInt("EventFlow0", 801);
        PlayerPrefs.SetInt("ArmFlag0", 255);
        PlayerPrefs.SetInt("ClearTime0_1", 95);
        Garage garage = Open();
        // DialogButton01 is the yes answer to the delete prompt.
        Play("tap DeleteButton\nwait 2\ntap DialogButton01\nwait 2");
        Assert.Equal(0, garage.m_SaveData.getSaveGame(0).EventFlow);
        // The deleted save's event flow is 0, its arm flags drop to 3 and its clear time key is
        // removed.
        Assert.Equal(3, PlayerPrefs.GetInt("ArmFlag0"));
        Assert.False(PlayerPrefs.HasKey("ClearTime0_1"));
    }

    [Fact]
    public void A_new_machine_is_named_from_the_keyboard_and_its_intro_story_leads_to_the_first_battle()
    {
        Garage garage = Open("wait 2\ntap OKButton\nwait 2\ntap NameEnterButton\nwait 1\ntype Rex\ntap OKNameButton\nwait 2");
        Assert.Equal("Rex", PlayerPrefs.GetString("OtmName0"));
        Assert.Equal(ekySelectFlow.EventSel, garage.m_eSelFlow);
        string firstPage = garage.m_SpriteText[(int)ekySprText.EventMessage].Text;
        // A tap anywhere turns the story page.
        Play("tap 100 100\nwait 0.5");
        Assert.NotEqual(firstPage, garage.m_SpriteText[(int)ekySprText.EventMessage].Text);
        // Taps through the story, at most 30 times, until the battle scene loads.
        for (int i = 0; i < 30 && Application.loadedLevelName == "Garage"; i++) Play("tap 100 100\nwait 0.5");
        Assert.Equal("mtGameScene", Application.loadedLevelName);
        // Event flow 101 and tutorial mode start the first battle.
        Assert.Equal(101, PlayerPrefs.GetInt("EventFlow0"));
        Assert.Equal(eGameMode.TUTORIAL, BelvevexUserOptions.GetGameInfo().m_gameMode);
    }

    [Fact]
    public void The_screen_shows_each_text_while_the_panel_that_holds_it_is_open()
    {
        Open();
        string machine = Shows("texts");
        Assert.Contains("MachineName: Cronos", machine);
        Assert.Contains("MachineSpec2: " + mtParams.otmStats[0].maxHP + " / ", machine);
        // The name panel is closed here, so its text is not listed.
        Assert.DoesNotContain("OtmNameTmp", machine);
        Assert.Contains("OtmNameTmp: Rex", Shows("tap OKButton\nwait 2\ntap NameEnterButton\nwait 1\ntype Rex\ntexts"));
        string story = Shows("tap OKNameButton\nwait 3\ntexts");
        Assert.Contains("MachineName: " + kySystemMessage.vSystemMessage[0], story);
        Assert.Contains("EventMessage: ", story);
        // Once the story opens, texts of the closed machine and name panels are not listed.
        Assert.DoesNotContain("MachineSpec2", story);
        Assert.DoesNotContain("OtmNameTmp", story);
    }

    [Fact]
    public void A_rank_story_event_unlocks_its_reward_weapons_in_an_ok_dialog()
    {
        PlayerPrefs.SetInt("EventFlow0", 300);
        Garage garage = Open();
        Assert.Equal(ekySelectFlow.EventSel, garage.m_eSelFlow);
        // Taps through the story until the reward dialog waits for input.
        for (int i = 0; i < 30 && garage.m_eFlow != ekyGarageFlow.Dialog_Wait; i++) Play("tap 100 100\nwait 0.5");
        Assert.Contains(kySystemMessage.vSystemMessage[32 + 2], garage.m_kyDialog.m_Text[0].Text);
        // DialogButton02 is the OK button that takes the reward.
        Play("tap DialogButton02\nwait 2");
        Assert.Equal(301, PlayerPrefs.GetInt("EventFlow0"));
        // 3 | 4 | 8 is 15, so all four low arm-flag bits must be set after the reward.
        Assert.Equal(3 | 4 | 8, PlayerPrefs.GetInt("ArmFlag0") & 15);
        Assert.Equal(ekySelectFlow.GarageSel, garage.m_eSelFlow);
    }

    [Fact]
    public void Customising_swaps_arm_weapons_and_ok_saves_them_while_back_restores_them()
    {
        PlayerPrefs.SetInt("EventFlow0", 101);
        // Flags 1 | 2 | 4 unlock arm weapons 0 to 2.
        PlayerPrefs.SetInt("ArmFlag0", 1 | 2 | 4);
        Garage garage = Open("wait 2\ntap OKButton\nwait 2\ntap CustomButton\nwait 2\ntap LeftArmButton\nwait 2\ntap ArrowRButton\nwait 1");
        Assert.Equal(ekySelectFlow.ArmLSel, garage.m_eSelFlow);
        Assert.Equal(kySystemMessage.vSystemMessage[32 + 1], garage.m_SpriteText[(int)ekySprText.MachineName].Text);
        Assert.StartsWith(mtParams.wepStats[1].hpDamage + "\n", garage.m_SpriteText[(int)ekySprText.MachineSpec2].Text);
        Assert.Equal(1, garage.m_ArmLIndex);
        Assert.Equal(0, garage.m_ArmRIndex);
        Play("tap OKButton\nwait 2");
        // OK saves left arm index 1 and leaves the right arm at 0.
        Assert.Equal(1, PlayerPrefs.GetInt("OtmArmL0"));
        Assert.Equal(0, PlayerPrefs.GetInt("OtmArmR0"));

        // Back after changing the right arm restores the saved index 0.
        Play("tap RightArmButton\nwait 2\ntap ArrowRButton\nwait 1\ntap BackButton\nwait 2");
        Assert.Equal(1, garage.m_ArmLIndex);
        Assert.Equal(0, garage.m_ArmRIndex);
        Assert.Equal(ekySelectFlow.CustomSel, garage.m_eSelFlow);

        Play("tap SpecBuuton\nwait 2");
        Assert.StartsWith(mtParams.otmStats[0].maxHP + "\n", garage.m_SpriteText[(int)ekySprText.MachineSpec2].Text);
        Play("tap BackButton\nwait 2\ntap WeaponButton\nwait 2");
        Assert.StartsWith(mtParams.spWepStats[0].hpDamage + "\n" + mtParams.spWepStats[0].bpDamage, garage.m_SpriteText[(int)ekySprText.MachineSpec2].Text);
        Transform model = garage.m_ModelControl.m_ModelControl;
        float before = model.eulerAngles.y;
        // Dragging across ModelHit rotates the model about its y axis.
        Play("drag ModelHit 700 320\nwait 0.5");
        Assert.NotEqual(before, model.eulerAngles.y);
    }

    [Fact]
    public void Choosing_a_tournament_loads_the_battle_with_its_match()
    {
        PlayerPrefs.SetInt("EventFlow0", 301);
        PlayerPrefs.SetString("OtmName0", "Rex");
        Garage garage = Open("wait 2\ntap OKButton\nwait 2\ntap TourButton\nwait 2");
        // Event flow 301 offers three tournaments.
        Assert.Equal(3, garage.m_TourEventNum);
        Assert.Contains("DialogMessage: ", Shows("tap ListButton02\nwait 2\ntexts"));
        // DialogButton01 closes the dialog and starts loading the battle.
        Assert.DoesNotContain("DialogMessage", Shows("tap DialogButton01\nwait 2\ntexts"));
        Assert.StartsWith(kySystemMessage.vSystemMessage[2], garage.m_SpriteText[(int)ekySprText.TnmtClass].Text);
        WaitFor(() => Application.loadedLevelName != "Garage", 20);
        Assert.Equal("mtGameScene", Application.loadedLevelName);
        BelvevexGameInfo info = BelvevexUserOptions.GetGameInfo();
        Assert.Equal(eGameMode.TOURNAMENT, info.m_gameMode);
        Assert.Equal("Rex", info.m_playerName);
        Assert.Equal(Garage.m_BattleStage[2], info.m_stage);
        // Entry 8 * 2 of m_EnemyList gives the first opponent's match, whose machine and left
        // weapon must reach the game info.
        sMatch match = mtMatch.match[(int)Garage.m_EnemyList[8 * 2]];
        Assert.Equal(match.enemyOTM, info.m_enemyOTMs[0]);
        Assert.Equal(match.enemyArmLeft, info.m_enemyWepL[0]);
    }

    [Fact]
    public void The_test_drive_asks_then_loads_a_battle_against_the_same_machine()
    {
        // Save slot 1 is seeded, and the game info names Serena as the current machine.
        PlayerPrefs.SetInt("EventFlow1", 101);
        BelvevexUserOptions.GetGameInfo().m_playerOTM = eOTM.Serena;
        Open("wait 2\ntap OKButton\nwait 2\ntap TestButton\nwait 2\ntap DialogButton01");
        WaitFor(() => Application.loadedLevelName != "Garage", 20);
        BelvevexGameInfo info = BelvevexUserOptions.GetGameInfo();
        Assert.Equal("mtGameScene", Application.loadedLevelName);
        Assert.Equal(eGameMode.FREE, info.m_gameMode);
        Assert.Equal(eOTM.Serena, info.m_enemyOTMs[0]);
        // The test drive fights the same machine under the name "OTM TEST".
        Assert.Equal("OTM TEST", info.m_enemyNames[0]);
    }

    static void Won(eGameMode mode, int flow, float hp)
    {
        // The flow and result written here are read by the Garage when it next opens.
        Garage.vUserEventFlow = flow;
        BelvevexUserOptions.GetGameInfo().m_gameMode = mode;
        BelvevexUserOptions.SetResult(eResult.win);
        BelvevexUserOptions.ResetMatchRecord();
        BelvevexUserOptions.GetMatchRecord().m_clearTime = 60;
        BelvevexUserOptions.GetMatchRecord().m_remainingHP = hp;
    }

    [Fact]
    public void A_tournament_win_goes_on_and_the_last_win_of_a_rank_writes_its_record_and_opens_its_story()
    {
        PlayerPrefs.SetInt("EventFlow0", 101);
        // Rank and record statics are reset because they persist between scene loads.
        Garage.m_Rank = 0;
        Garage.m_RecordCount = 0;
        Garage.m_RecordData = new kySaveRecord();
        Won(eGameMode.TOURNAMENT, 100, 720);
        Open();
        // The first win moves event flow from 100 to 200 and goes on to the next battle.
        Assert.Equal(200, PlayerPrefs.GetInt("EventFlow0"));
        WaitFor(() => Application.loadedLevelName != "Garage", 20);
        Assert.Equal("mtGameScene", Application.loadedLevelName);

        Won(eGameMode.TOURNAMENT, 200, 360);
        Garage garage = Open();
        // Two 60-second clears add up to 120.
        Assert.Equal(120, PlayerPrefs.GetInt("ClearTime0_0"));
        // 75 matches the two remaining HPs, 720 and 360, averaged to 540 as a share of 720.
        Assert.Equal(75, PlayerPrefs.GetInt("AvgHP0_0"));
        Assert.Equal(ekySelectFlow.EventSel, garage.m_eSelFlow);

        PlayerPrefs.SetInt("EventFlow0", 301);
        BelvevexUserOptions.SetResult(eResult.lose);
        Garage.vUserEventFlow = 400;
        // A loss at flow 400 opens the garage menu instead of a story.
        Assert.Equal(ekySelectFlow.GarageSel, Open().m_eSelFlow);
    }

    [Fact]
    public void A_survival_win_carries_capped_hp_on_and_a_loss_enters_the_top_five()
    {
        PlayerPrefs.SetInt("EventFlow0", 1601);
        Garage.m_SurvivalCount = 0;
        Won(eGameMode.SURVIVAL, 1600, 9800);
        Open();
        // Carried HP from 9800 comes back as 9999, the cap.
        Assert.Equal(9999, BelvevexUserOptions.GetGameInfo().m_survivalHP);
        Assert.Equal(1, Garage.m_SurvivalCount);

        PlayerPrefs.SetInt("Survival0_0", 900);
        PlayerPrefs.SetInt("Survival0_1", 300);
        BelvevexUserOptions.SetResult(eResult.lose);
        BelvevexUserOptions.GetGameInfo().m_survivalScore = 500;
        Garage garage = Open();
        Assert.True(garage.m_SurvivalEnd);
        // A losing score of 500 is placed between 900 and 300, pushing 300 down one place.
        Assert.Equal(new[] { 900, 500, 300 }, new[] { PlayerPrefs.GetInt("Survival0_0"), PlayerPrefs.GetInt("Survival0_1"), PlayerPrefs.GetInt("Survival0_2") });
    }

    [Fact]
    public void The_record_views_show_a_rank_record_or_no_data_and_submit_the_best_survival_score()
    {
        PlayerPrefs.SetInt("EventFlow0", 501);
        PlayerPrefs.SetInt("ClearTime0_0", 125);
        PlayerPrefs.SetInt("AvgHP0_0", 80);
        PlayerPrefs.SetInt("Retry0_0", 1);
        PlayerPrefs.SetInt("Survival0_0", 4200);
        BelvevexOpenFeintManager.Init();
        Garage garage = Open("wait 2\ntap OKButton\nwait 2\ntap TourButton\nwait 2\ntap KingButton01\nwait 2");
        string record = garage.m_SpriteText[(int)ekySprText.Result].Text;
        // 125 seconds display as 02:05.
        Assert.Contains("02:05", record);
        Assert.Contains("80%", record);
        Play("tap OKNameButton\nwait 2\ntap KingButton02\nwait 2");
        // Rank 2 has no record, so message 137 shows.
        Assert.Equal(kySystemMessage.vSystemMessage[137], garage.m_SpriteText[(int)ekySprText.Result].Text);
        Play("tap OKNameButton\nwait 2\ntap KingButton04\nwait 2");
        Assert.Equal(ekySelectFlow.ResultSurvivalSel, garage.m_eSelFlow);
        Assert.Contains("4200", garage.m_SpriteText[(int)ekySprText.Survival01].Text);
        Play("tap OpenFeintButton01_en\nwait 2");
        // The submit button sends the best survival score, 4200, to the survival board.
        Assert.Contains("OpenFeint: SubmitHighScore 4200 " + kyOpenFeint.vkyOFSurvivalName[0], m_log.ToString());
    }

    [Fact]
    public void Clearing_a_machine_s_last_rank_unlocks_its_achievements()
    {
        PlayerPrefs.SetInt("EventFlow0", 1600);
        BelvevexOpenFeintManager.Init();
        Open();
        // Event flow 1600 on slot 0 unlocks achievement entry 2.
        Assert.Contains("OpenFeint: UnlockAchievement " + kyOpenFeint.vkyOFAchievement[2], m_log.ToString());
    }
}
