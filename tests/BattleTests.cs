/*
 * Runs the battle scene end to end through the host. Battle writes a BelvevexGameInfo and a fresh
 * match record, then starts "mtGameScene". Each test then drives the scene with host command lines
 * such as tap, hold, drag and wait, and checks player, enemy, HUD and saved-result state. Expected
 * values come from the mtParams tables, so the checks follow the tuning data. The Player, Enemy
 * and Weapon lookups only work once Battle has started the scene. Several checks search the shared
 * host log that earlier commands printed into.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests : GameTest
{
    /// <summary>
    /// Each lookup casts the component fetched by type; GetComponent returning null makes the cast
    /// null, and a missing game object makes the call throw, so call these only while the battle
    /// scene is live.
    /// </summary>
    static BelvevexPlayer Player() { return (BelvevexPlayer)BelvevexGame.GetPlayer().GetComponent(typeof(BelvevexPlayer)); }
    static BelvevexEnemy Enemy(int i) { return (BelvevexEnemy)BelvevexGame.GetEnemy(i).GetComponent(typeof(BelvevexEnemy)); }
    static BelvevexWepBase Weapon(GameObject w) { return (BelvevexWepBase)w.GetComponent(typeof(BelvevexWepBase)); }

    /// <summary>Starts a battle with the game info the garage would write.</summary>
    void Battle(eGameMode mode, int enemies = 1, Action<BelvevexGameInfo> set = null, int retries = 0)
    {
        // These are defaults only: the optional set callback runs after them, so a test can
        // override any field, including the weapons and enemy list.
        var info = new BelvevexGameInfo { m_gameMode = mode, m_enemyNum = enemies, m_playerName = "Rex" };
        info.m_playerWepLeft = eWeapon.lightlaser;
        info.m_playerWepRight = eWeapon.bazooka;
        info.m_enemyOTMs = new[] { eOTM.Serena, eOTM.Electra, eOTM.Nia };
        if (set != null) set(info);
        BelvevexUserOptions.SetGameInfo(info);
        // The record is reset before the retry count is written, so the retry count is the only
        // value the battle sees from a previous fight.
        BelvevexUserOptions.ResetMatchRecord();
        BelvevexUserOptions.GetMatchRecord().m_retry = retries;
        // The scene starts last so that it reads the info and record written above.
        m_host.Start("mtGameScene");
    }

    [Fact]
    public void A_battle_starts_with_its_machines_at_their_spawn_points_and_the_intro_skips_on_a_touch()
    {
        Battle(eGameMode.TOURNAMENT, 2);
        BelvevexPlayer player = Player();
        // No player machine is set, so the default from a fresh BelvevexGameInfo yields
        // MikaGarneff, checked against stats row 0.
        Assert.Equal(eOTM.MikaGarneff, player.m_OTM.m_otmType);
        Assert.Equal(mtParams.otmStats[0].maxHP, player.GetMaxHP());
        Assert.Equal(eWeapon.lightlaser, Weapon(player.m_LeftWeapon).m_type);
        Assert.Equal(eWeapon.bazooka, Weapon(player.m_RightWeapon).m_type);
        // Enemy 1 takes the second listed machine, Electra, whose stats sit in row 2, so the enemy
        // list order and the stats rows differ.
        Assert.Equal(eOTM.Electra, Enemy(1).m_OTM.m_otmType);
        Assert.Equal(mtParams.otmStats[2].maxHP, Enemy(1).GetMaxHP());
        // With two enemies requested, the third enemy slot exists but holds no machine.
        Assert.Null(Enemy(2).m_OTM);
        Play("wait 0.1");
        var paint = (dtColorChange)Enemy(0).m_OTM.GetComponent(typeof(dtColorChange));
        Renderer body = paint.m_color_model[0];
        Assert.Equal(paint.m_color1, body.sharedMaterials[0].color);
        Assert.Equal(paint.m_color2, body.sharedMaterials[1].color);
        Assert.NotEqual(Color.white, paint.m_color1);
        // A precision of 0 compares after rounding to whole units, so a spawn point 40.3 units
        // from the origin still passes.
        Assert.Equal(40f, Vector3.Distance(Vector3.zero, Enemy(0).transform.position), 0);
        Play("wait 1");
        // One second in, the stage intro is still running and the state is still none.
        Assert.Equal(BelvevexGame.eGameState.none, BelvevexGame.GetState());
        // Six taps 0.3 s apart skip the intro, and one more second lets the state reach play.
        for (int shot = 0; shot < 6; shot++) Play("tap 480 320\nwait 0.3");
        Play("wait 1");
        Assert.Equal(BelvevexGame.eGameState.play, BelvevexGame.GetState());
    }

    [Fact]
    public void The_stick_moves_the_player_the_aim_at_an_edge_turns_it_each_jump_costs_bp_or_is_refused_and_search_faces_the_enemy()
    {
        Battle(eGameMode.FREE);
        BelvevexPlayer player = Player();
        // Dragging the stick toward positive x moves the player more than 2 units along x within
        // half a second.
        Play("wait 1\ndrag stick 230 128\nwait 0.5");
        Assert.True(player.transform.position.x > 2);

        Play("tap jump\nwait 0.5");
        Assert.True(player.transform.position.y > 10);
        // Exact equality means the jump costs exactly jumpBP and nothing else changes BP in that
        // half second.
        Assert.Equal(player.m_OTM.m_maxBP - mtParams.otmStats[0].jumpBP, player.GetBP());
        Play("wait 5");
        Assert.True(player.transform.position.y < 1);
        Play("tap jump\nwait 0.5");
        Assert.True(player.transform.position.y > 10);
        // After a second jump the cost is twice jumpBP, so no BP came back during the 5-second
        // landing wait.
        Assert.Equal(player.m_OTM.m_maxBP - 2 * mtParams.otmStats[0].jumpBP, player.GetBP());
        Play("wait 5");
        // This leaves 5 BP; the jump below must be refused, so the test relies on jumpBP being
        // more than 5.
        player.UseBP(player.GetBP() - 5);
        Play("tap jump\nwait 0.5");
        Assert.True(player.transform.position.y < 1);

        float yaw = player.transform.eulerAngles.y;
        // A drag to x 900 puts the aim near the screen edge, which gives a positive edge vector
        // and turns the player.
        Play("drag pad 900 128\nwait 0.5");
        Assert.True(BelvevexInput.GetEdgeVec().x > 0);
        Assert.NotEqual(yaw, player.transform.eulerAngles.y);

        // Negative BP damage refills BP, which the search action needs.
        player.TakeBPDamage(-100);
        Play("tap search\nwait 1.5");
        Vector3 toEnemy = Enemy(0).transform.position - player.transform.position;
        // Height is zeroed so that only the horizontal heading is compared, within 15 degrees.
        toEnemy.y = 0;
        Assert.True(Vector3.Angle(player.transform.forward, toEnemy) < 15);
    }

    [Fact]
    public void Holding_the_trackball_fires_the_automatic_arm_and_releasing_it_the_one_shot_arm()
    {
        Battle(eGameMode.FREE);
        BelvevexPlayer player = Player();
        BelvevexWepBase laser = Weapon(player.m_LeftWeapon), bazooka = Weapon(player.m_RightWeapon);
        Play("wait 1\nhold pad\nwait 0.8");
        // Row 0 is the light laser and row 1 the bazooka, matching the default arms: holding
        // drains only the automatic laser.
        Assert.True(laser.GetMagAmmo() < mtParams.wepStats[0].ammo);
        Assert.Equal(mtParams.wepStats[1].ammo, bazooka.GetMagAmmo());
        Play("release\nwait 1");
        // Release fires the one-shot arm once, taking its multifire rounds from the magazine.
        Assert.Equal(mtParams.wepStats[1].ammo - mtParams.wepStats[1].multifire, bazooka.GetMagAmmo());
        // Three seconds of holding empties the laser, so it is reloading; after its reloadTime the
        // magazine is full again.
        Play("hold pad\nwait 3\nrelease\nwait 0.5");
        Assert.True(laser.IsReloading());
        Play("wait " + mtParams.wepStats[0].reloadTime);
        Assert.Equal(mtParams.wepStats[0].ammo, laser.GetMagAmmo());
    }

    [Fact]
    public void The_sp_weapon_charges_while_held_drains_bp_at_full_charge_and_fires_on_release()
    {
        Battle(eGameMode.FREE);
        BelvevexPlayer player = Player();
        // Tapping the body selects the SP weapon, and holding the pad starts charging it.
        Play("wait 1\ntap body\nhold pad\nwait 0.5");
        Assert.True(player.IsCharging());
        Assert.Contains("SP " + kySystemMessage.vSystemMessage[24] + " ammo 1 charging", Shows("status"));
        // The left arm is disabled while the SP weapon charges.
        Assert.False(player.GetWepEnabled(eArm.LEFT));
        float bp = player.GetBP();
        // Waiting the full charge time plus one second reaches full charge, where BP starts to
        // drain.
        Play("wait " + mtParams.otmStats[0].spChargeTime + "\nwait 1");
        Assert.True(player.GetBP() < bp);
        Play("release\nwait 0.2");
        Assert.True(player.IsReloading(eArm.SPIRIT));
    }

    [Fact]
    public void Shots_that_meet_an_enemy_take_its_hp_and_bp_and_show_the_hit_mark()
    {
        Battle(eGameMode.FREE);
        BelvevexEnemy enemy = Enemy(0);
        Play("wait 1");
        // The enemy is placed 30 units along +z from the player, in the line of fire.
        enemy.transform.position = Player().transform.position + new Vector3(0, 0, 30);
        Play("hold pad");
        bool hitMark = false;
        // Up to 30 frames of fire, stopping at the first HP loss; the hit mark is sampled every
        // frame because it may already have ended when the loop stops.
        for (int i = 0; i < 30 && enemy.GetHP() == enemy.GetMaxHP(); i++)
        {
            m_host.Frames(1);
            hitMark |= BelvevexGame.GetHUD().isPlay(kyHudList.Hit_L);
        }
        Play("release");
        // At least one laser hit's hpDamage must have landed.
        Assert.True(enemy.GetHP() <= enemy.GetMaxHP() - mtParams.wepStats[0].hpDamage);
        Assert.True(enemy.GetBP() < enemy.m_OTM.m_maxBP);
        Assert.True(hitMark || BelvevexGame.GetHUD().isPlay(kyHudList.Hit_L));

        Vector3 before = enemy.transform.position;
        // The knockback source is one unit behind the enemy along the player's forward, so the
        // enemy must move more than 0.3 units further along that forward.
        enemy.TakeKnockback(eKnockback.Strong, before - Player().transform.forward);
        Play("wait 0.3");
        Assert.True(Vector3.Dot(enemy.transform.position - before, Player().transform.forward) > 0.3f);
    }

    /// <summary>
    /// True when any live projectile is owned by the player object; WaitFor polls it as its
    /// condition.
    /// </summary>
    static bool PlayerShot()
    {
        return UnityEngine.Object.FindObjectsOfType(typeof(BelvevexProjBase)).Cast<BelvevexProjBase>().Any(p => p.GetOwner() == BelvevexGame.GetPlayer());
    }

    [Fact]
    public void Every_arm_weapon_and_every_sp_weapon_but_the_cloak_launches_a_shot_that_flies()
    {
        // Values below eWeapon.SP are arm weapons; both arms get the same one so that either arm's
        // shot counts.
        for (int w = 0; w < (int)eWeapon.SP; w++)
        {
            Battle(eGameMode.FREE, 1, info => info.m_playerWepLeft = info.m_playerWepRight = (eWeapon)w);
            Play("wait 1\nhold pad");
            // Where each of the player's shots was last seen: a shot still armed a frame later has moved on.
            var seen = new System.Collections.Generic.Dictionary<BelvevexProjBase, Vector3>();
            // Sixty frames with release at frame 30 cover both weapons that fire while held and
            // weapons that fire on release.
            for (int f = 0; f < 60; f++)
            {
                if (f == 30) Play("release");
                m_host.Frames(1);
                foreach (BelvevexProjBase p in UnityEngine.Object.FindObjectsOfType(typeof(BelvevexProjBase)))
                {
                    if (p.GetOwner() != BelvevexGame.GetPlayer()) continue;
                    Vector3 was;
                    // Only a shot already seen in an earlier frame and still armed must have
                    // moved; new and unarmed shots are just recorded.
                    if (seen.TryGetValue(p, out was) && p.GetArmed()) Assert.True(p.transform.position != was, ((eWeapon)w) + " shot stands still");
                    seen[p] = p.transform.position;
                }
            }
            Assert.True(seen.Count > 0, ((eWeapon)w).ToString());
            // A press of the cross laser fires its row's rounds from each arm.
            if (w == (int)eWeapon.crosslaser) Assert.Equal(2 * mtParams.wepStats[w].multifire, seen.Count);
        }
        // Eight machines are tried, skipping Kazahana, whose SP weapon is the cloak and launches
        // no shot.
        for (int k = 0; k < 8; k++)
        {
            if (k == (int)eOTM.Kazahana) continue;
            Battle(eGameMode.FREE, 1, info => info.m_playerOTM = (eOTM)k);
            // Charging half a second beyond the machine's spChargeTime before release ensures a
            // full charge; WaitFor then allows up to 2 s for the shot.
            Play("wait 1\ntap body\nhold pad\nwait " + (mtParams.otmStats[k].spChargeTime + 0.5f) + "\nrelease");
            WaitFor(PlayerShot, 2);
            Assert.True(PlayerShot(), ((eOTM)k).ToString());
        }
    }

    [Fact]
    public void A_grenade_s_blast_deals_its_damage()
    {
        Battle(eGameMode.FREE, 1, info => info.m_playerWepLeft = eWeapon.grenade);
        BelvevexEnemy enemy = Enemy(0);
        Play("wait 1");
        enemy.transform.position = Player().transform.position + new Vector3(0, 0, 20);
        // Fire is called directly on the weapon, bypassing touch input.
        Weapon(Player().m_LeftWeapon).Fire();
        WaitFor(() => enemy.GetHP() < enemy.GetMaxHP(), 2);
        Assert.True(enemy.GetHP() <= enemy.GetMaxHP() - mtParams.wepStats[(int)eWeapon.grenade].hpDamage);
        // Any exception logged while the blast resolves fails the test.
        Assert.DoesNotContain("Exception", m_log.ToString());
    }

    [Fact]
    public void Bp_at_zero_starts_the_touch_game_whose_success_refills_bp_and_holding_recover_refills_it_too()
    {
        Battle(eGameMode.FREE);
        BelvevexPlayer player = Player();
        Play("wait 1");
        // The damage far exceeds any BP, so BP hits zero and the touch (balance) game starts.
        player.TakeBPDamage(9999);
        Play("wait 2");
        Assert.Equal(BelvevexGame.eGameState.balance, BelvevexGame.GetState());
        // Only log lines after "Balance error" are read, and each trimmed line starting "Piece"
        // names one piece to place.
        string[] pieces = m_log.ToString().Split('\n').SkipWhile(l => !l.StartsWith("Balance error")).Select(l => l.Trim()).Where(l => l.StartsWith("Piece")).ToArray();
        // The listed pieces must match the polygons currently active.
        Assert.Equal(UnityEngine.Object.FindObjectsOfType(typeof(dtCreatePolygon)).Cast<dtCreatePolygon>().Count(p => p.active_flg), pieces.Length);
        // The first six characters name the piece, and its sixth character picks the matching
        // "Place" target.
        foreach (string piece in pieces) Play("drag " + piece.Substring(0, 6) + " Place" + piece[5]);
        Play("wait 1");
        Assert.Equal(BelvevexGame.eGameState.play, BelvevexGame.GetState());
        // Success refills BP to the machine's maximum.
        Assert.Equal(player.m_OTM.m_maxBP, player.GetBP());

        player.UseBP(100);
        float bp = player.GetBP();
        Play("hold recover\nwait 1\nrelease");
        Assert.True(player.GetBP() > bp);
    }

    [Fact]
    public void A_failed_touch_game_stuns_the_player()
    {
        Battle(eGameMode.FREE);
        BelvevexPlayer player = Player();
        Play("wait 1");
        player.TakeBPDamage(9999);
        Play("wait 1");
        // No pieces are moved, so the touch game runs out within 20 s and the state returns to
        // play.
        WaitFor(() => BelvevexGame.GetState() != BelvevexGame.eGameState.balance, 20);
        Assert.Equal(BelvevexGame.eGameState.play, BelvevexGame.GetState());
        Assert.False(((dtTouchManager)UnityEngine.Object.FindObjectsOfType(typeof(dtTouchManager))[0]).balance_result);
        Vector3 at = player.transform.position;
        Play("drag stick 230 128\nwait 0.5");
        // The stick drag does nothing while stunned; x must match to one decimal place.
        Assert.Equal(at.x, player.transform.position.x, 1);
        // After the stun, BP is back at its maximum.
        Play("wait 6");
        Assert.Equal(player.m_OTM.m_maxBP, player.GetBP());
    }

    [Fact]
    public void Enemies_move_and_attack_by_their_match_s_ai_level()
    {
        // The first match's type sets the enemy's AI level.
        Battle(eGameMode.FREE, 1, info => info.m_matchTypes[0] = eMatchType.match05);
        BelvevexEnemy enemy = Enemy(0);
        Vector3 spawn = enemy.transform.position;
        BelvevexWepBase left = Weapon(enemy.m_LeftWeapon), right = Weapon(enemy.m_RightWeapon);
        bool fired = false;
        // Polls every half second for up to 15 s; any drop in either enemy magazine, or any player
        // HP loss, counts as an attack.
        for (int i = 0; i < 30 && !fired; i++)
        {
            Play("wait 0.5");
            fired = left.GetMagAmmo() < mtParams.wepStats[(int)left.m_type].ammo || right.GetMagAmmo() < mtParams.wepStats[(int)right.m_type].ammo
                || Player().GetHP() < Player().GetMaxHP();
        }
        Assert.True(fired);
        Assert.True(Vector3.Distance(spawn, enemy.transform.position) > 5);
    }

    /// <summary>A tournament fight being retried, which starts without the stage intro.</summary>
    void Retried(eGameMode mode, Action<BelvevexGameInfo> set = null)
    {
        // One retry already recorded makes the scene skip the stage intro.
        Battle(mode, 1, set, 1);
        Play("wait 1");
    }

    [Fact]
    public void Downing_every_enemy_wins_records_the_match_and_goes_back_to_the_garage()
    {
        Retried(eGameMode.TOURNAMENT);
        // Two seconds pass before the kill, so the recorded clear time must be at least 2.
        Play("wait 2");
        // The damage exceeds any HP, downing the only enemy.
        Enemy(0).TakeHPDamage(99999);
        WaitFor(() => BelvevexGame.GetState() == BelvevexGame.eGameState.result, 10);
        Assert.Equal(eResult.win, BelvevexUserOptions.GetResult());
        Assert.Equal(Player().GetHP(), BelvevexUserOptions.GetMatchRecord().m_remainingHP);
        Assert.True(BelvevexUserOptions.GetMatchRecord().m_clearTime >= 2);
        WaitFor(() => Application.loadedLevelName == "Garage", 15);
        Assert.Equal("Garage", Application.loadedLevelName);
    }

    [Fact]
    public void A_tournament_lost_on_time_offers_a_retry_against_weaker_enemies()
    {
        // A 3-second time limit makes the fight end as a loss on time.
        Retried(eGameMode.TOURNAMENT, info => info.m_gameTime = 3);
        WaitFor(() => BelvevexGame.GetState() == BelvevexGame.eGameState.retry, 10);
        Assert.Equal(eResult.lose, BelvevexUserOptions.GetResult());
        Assert.Contains("Text4: " + kySystemMessage.vSystemMessage[151].Trim(), Shows("wait 1\ntexts"));
        // CommonButton01 accepts the retry, and the dialog text must leave the screen.
        Play("tap CommonButton01");
        Assert.DoesNotContain("Text4", Shows("wait 1\ntexts"));
        WaitFor(() => BelvevexGame.GetState() == BelvevexGame.eGameState.play, 15);
        // The retry count goes from 1 to 2.
        Assert.Equal(2, BelvevexUserOptions.GetMatchRecord().m_retry);
        // Enemy 0 is Serena, stats row 1; the retry halves its maximum HP.
        Assert.Equal(mtParams.otmStats[1].maxHP * 0.5f, Enemy(0).GetMaxHP());
    }

    [Fact]
    public void A_survival_fight_won_shows_its_score_and_quits_to_the_garage()
    {
        // The survival score enters the fight at 1000.
        Retried(eGameMode.SURVIVAL, info => info.m_survivalScore = 1000);
        Play("wait 2");
        Enemy(0).TakeHPDamage(99999);
        WaitFor(() => BelvevexGame.GetHUD().m_Flow == kyHudFlow.Result_Input, 15);
        float left = BelvevexGame.GetTimeRemaining();
        // A win adds 200 plus the whole seconds left: with 57.8 s left, 1000 + 200 + 57 gives
        // 1257.
        Assert.Equal(1000 + 200 + (int)left, (int)BelvevexUserOptions.GetGameInfo().m_survivalScore);
        // Space leaves the result input and quits to the garage.
        Play("key Space");
        WaitFor(() => Application.loadedLevelName == "Garage", 15);
        Assert.Equal("Garage", Application.loadedLevelName);
    }

    [Fact]
    public void The_tutorial_runs_its_steps_in_order_each_waiting_for_its_action_with_the_ai_off()
    {
        Battle(eGameMode.TUTORIAL);
        // Taps through dialogs until the attack prompt appears in the log, at most 20 times.
        for (int i = 0; i < 20 && !m_log.ToString().Contains("Attack the enemy"); i++) Play("tap TutorialButton\nwait 1");
        // A dialog opened as the one before it closes shows too.
        Assert.Contains("Text13: <Attack Enemy OTM>", Shows("texts"));
        for (int i = 0; i < 20 && !m_log.ToString().Contains("Tutorial - Attack trial"); i++) Play("wait 1\ntap TutorialButton");
        string log = m_log.ToString();
        // Each step's first log line must exist and appear in this order; "Tutorial\n" matches
        // only the bare line, not the "Tutorial - " lines.
        string[] steps = { "Tutorial\n", "Wincons dialog", "Cursor dialog", "Camera dialog", "Movement dialog", "Movement trial", "Attack dialog", "Attack trial" };
        int[] at = steps.Select(step => log.IndexOf(step)).ToArray();
        Assert.DoesNotContain(-1, at);
        Assert.Equal(at.OrderBy(i => i), at);

        Vector3 spot = Enemy(0).transform.position;
        Play("wait 3");
        // With the AI off the enemy neither moves nor gets hit while idle.
        Assert.DoesNotContain("enemy hit", m_log.ToString());
        Assert.Equal(spot, Enemy(0).transform.position);
        // Placing the enemy 30 units ahead lets the laser hit and completes the attack trial.
        Enemy(0).transform.position = Player().transform.position + new Vector3(0, 0, 30);
        Play("hold pad\nwait 1\nrelease\nwait 1");
        Assert.Contains("Tutorial - Attack: enemy hit", m_log.ToString());
    }

    [Fact]
    public void Pause_stops_game_time_and_its_menu_resumes_changes_the_cursor_option_and_quits()
    {
        Battle(eGameMode.FREE);
        Play("wait 1\ntap pause\nwait 1");
        // Pausing stops game time by setting timeScale to 0.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(kyHudFlow.Pause_Input, BelvevexGame.GetHUD().m_Flow);
        // PauseButton01 resumes at normal speed.
        Play("tap PauseButton01\nwait 1");
        Assert.Equal(1f, Time.timeScale);

        bool drag = BelvevexUserOptions.GetCursorDragEnabled();
        // PauseButton03 and its confirm button toggle the cursor drag option.
        Play("tap pause\nwait 1\ntap PauseButton03\nwait 1\ntap CommonButton01\nwait 1");
        Assert.NotEqual(drag, BelvevexUserOptions.GetCursorDragEnabled());

        // Reopens the pause menu until its input flow is active, at most five tries.
        for (int i = 0; i < 5 && BelvevexGame.GetHUD().m_Flow != kyHudFlow.Pause_Input; i++) Play("tap pause\nwait 1");
        // PauseButton04 and its confirm button quit to the garage.
        Play("tap PauseButton04\nwait 1\ntap CommonButton01");
        WaitFor(() => Application.loadedLevelName == "Garage", 15);
        Assert.Equal("Garage", Application.loadedLevelName);
    }

    static int ShownHP()
    {
        kySprNumber[] digits = BelvevexGame.GetHUD().m_NumberObj;
        // Each digit sprite contributes its last digit by place: values 0, 7, 2 and 0 give 720.
        return digits[0].m_Value % 10 * 1000 + digits[1].m_Value % 10 * 100 + digits[2].m_Value % 10 * 10 + digits[3].m_Value % 10;
    }

    [Fact]
    public void The_hud_counts_hp_toward_its_value_flashes_it_when_low_and_keeps_each_gauge_s_value()
    {
        Battle(eGameMode.FREE);
        Play("wait 1");
        Assert.Equal(720, ShownHP());
        // 620 damage from 720 leaves 100 HP.
        Player().TakeHPDamage(620);
        Play("wait 0.5");
        // Half a second later the display is still counting down between the old and new value.
        Assert.InRange(ShownHP(), 101, 719);
        Play("wait 3");
        Assert.Equal(100, ShownHP());
        // At 100 HP the HP display flashes as low.
        Assert.True(BelvevexGame.GetHUD().m_FlashHP);

        dtGaugeMask gauge = BelvevexGame.GetHUD().m_Gauge;
        gauge.SetGauge(100);
        gauge.SetMainGauge(55);
        gauge.SetBalanceView(true);
        Assert.True(gauge.m_bp_gauge_rot.active);
        // After these calls the BP gauge's rotating part is shown, turned to 270 degrees within
        // one decimal place.
        Assert.Equal(270f, gauge.m_bp_gauge_rot.transform.eulerAngles.z, 1);
    }
}
