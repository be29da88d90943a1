using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests : GameTest
{
    static BelvevexPlayer Player() { return (BelvevexPlayer)BelvevexGame.GetPlayer().GetComponent(typeof(BelvevexPlayer)); }
    static BelvevexEnemy Enemy(int i) { return (BelvevexEnemy)BelvevexGame.GetEnemy(i).GetComponent(typeof(BelvevexEnemy)); }
    static BelvevexWepBase Weapon(GameObject w) { return (BelvevexWepBase)w.GetComponent(typeof(BelvevexWepBase)); }

    /// <summary>Starts a battle with the game info the garage would write.</summary>
    void Battle(eGameMode mode, int enemies = 1, Action<BelvevexGameInfo> set = null)
    {
        var info = new BelvevexGameInfo { m_gameMode = mode, m_enemyNum = enemies, m_playerName = "Rex" };
        info.m_playerWepLeft = eWeapon.lightlaser;
        info.m_playerWepRight = eWeapon.bazooka;
        info.m_enemyOTMs = new[] { eOTM.Serena, eOTM.Electra, eOTM.Nia };
        if (set != null) set(info);
        BelvevexUserOptions.SetGameInfo(info);
        BelvevexUserOptions.ResetMatchRecord();
        m_host.Start("mtGameScene");
    }

    [Fact]
    public void A_battle_starts_with_its_machines_at_their_spawn_points_and_the_intro_skips_on_a_touch()
    {
        Battle(eGameMode.survival, 2);
        BelvevexPlayer player = Player();
        Assert.Equal(eOTM.MikaGarneff, player.m_OTM.m_otmType);
        Assert.Equal(mtParams.otmStats[0].maxHP, player.GetMaxHP());
        Assert.Equal(eWeapon.lightlaser, Weapon(player.m_LeftWeapon).m_type);
        Assert.Equal(eWeapon.bazooka, Weapon(player.m_RightWeapon).m_type);
        Assert.Equal(eOTM.Electra, Enemy(1).m_OTM.m_otmType);
        Assert.Equal(mtParams.otmStats[2].maxHP, Enemy(1).GetMaxHP());
        Assert.Null(Enemy(2).m_OTM);
        Assert.Equal(40f, Vector3.Distance(Vector3.zero, Enemy(0).transform.position), 0);
        Play("wait 1");
        Assert.Equal(BelvevexGame.eGameState.none, BelvevexGame.GetState());
        for (int shot = 0; shot < 6; shot++) Play("tap 480 320\nwait 0.3");
        Play("wait 1");
        Assert.Equal(BelvevexGame.eGameState.play, BelvevexGame.GetState());
    }

    [Fact]
    public void The_pad_moves_the_player_jump_costs_bp_or_is_refused_and_search_turns_to_the_enemy()
    {
        Battle(eGameMode.battle);
        BelvevexPlayer player = Player();
        Play("wait 1\ndrag stick 230 128\nwait 0.5");
        Assert.True(player.transform.position.x > 2);

        Play("tap jump\nwait 0.5");
        Assert.True(player.transform.position.y > 10);
        Assert.Equal(player.m_OTM.m_maxBP - mtParams.otmStats[0].jumpBP, player.GetBP());
        Play("wait 5");
        Assert.True(player.transform.position.y < 1);
        player.UseBP(player.GetBP() - 5);
        Play("tap jump\nwait 0.5");
        Assert.True(player.transform.position.y < 1);

        player.TakeBPDamage(-100);
        Play("tap search\nwait 1.5");
        Vector3 toEnemy = Enemy(0).transform.position - player.transform.position;
        toEnemy.y = 0;
        Assert.True(Vector3.Angle(player.transform.forward, toEnemy) < 15);
    }

    [Fact]
    public void Holding_the_trackball_fires_the_automatic_arm_and_releasing_it_the_one_shot_arm()
    {
        Battle(eGameMode.battle);
        BelvevexPlayer player = Player();
        BelvevexWepBase laser = Weapon(player.m_LeftWeapon), bazooka = Weapon(player.m_RightWeapon);
        Play("wait 1\nhold pad\nwait 0.8");
        Assert.True(laser.GetMagAmmo() < mtParams.wepStats[0].ammo);
        Assert.Equal(mtParams.wepStats[1].ammo, bazooka.GetMagAmmo());
        Play("release\nwait 1");
        Assert.Equal(mtParams.wepStats[1].ammo - 1, bazooka.GetMagAmmo());
        Play("hold pad\nwait 3\nrelease\nwait 0.5");
        Assert.True(laser.IsReloading());
        Play("wait " + mtParams.wepStats[0].reloadTime);
        Assert.Equal(mtParams.wepStats[0].ammo, laser.GetMagAmmo());
    }

    [Fact]
    public void The_sp_weapon_charges_while_held_drains_bp_at_full_charge_and_fires_on_release()
    {
        Battle(eGameMode.battle);
        BelvevexPlayer player = Player();
        Play("wait 1\ntap body\nhold pad\nwait 0.5");
        Assert.True(player.IsCharging());
        Assert.False(player.GetWepEnabled(eArm.left));
        float bp = player.GetBP();
        Play("wait " + mtParams.otmStats[0].spChargeTime + "\nwait 1");
        Assert.True(player.GetBP() < bp);
        Play("release\nwait 0.2");
        Assert.True(player.IsReloading(eArm.body));
    }

    [Fact]
    public void Shots_that_meet_an_enemy_take_its_hp_and_bp_and_show_the_hit_mark()
    {
        Battle(eGameMode.battle);
        BelvevexEnemy enemy = Enemy(0);
        Play("wait 1");
        enemy.transform.position = Player().transform.position + new Vector3(0, 0, 30);
        Play("hold pad");
        bool hitMark = false;
        for (int i = 0; i < 30 && enemy.GetHP() == enemy.GetMaxHP(); i++)
        {
            m_host.Frames(1);
            hitMark |= BelvevexGame.GetHUD().isPlay(kyHudList.Hit_L);
        }
        Play("release");
        Assert.True(enemy.GetHP() <= enemy.GetMaxHP() - mtParams.wepStats[0].hpDamage);
        Assert.True(enemy.GetBP() < enemy.m_OTM.m_maxBP);
        Assert.True(hitMark || BelvevexGame.GetHUD().isPlay(kyHudList.Hit_L));
    }

    [Fact]
    public void Bp_at_zero_starts_the_touch_game_whose_success_refills_bp_and_holding_recover_refills_it_too()
    {
        Battle(eGameMode.battle);
        BelvevexPlayer player = Player();
        Play("wait 1");
        player.TakeBPDamage(9999);
        Play("wait 2");
        Assert.Equal(BelvevexGame.eGameState.balance, BelvevexGame.GetState());
        var parts = UnityEngine.Object.FindObjectsOfType(typeof(dtCreatePolygon)).Cast<dtCreatePolygon>().Where(p => p.active_flg).ToList();
        Assert.NotEmpty(parts);
        foreach (dtCreatePolygon part in parts)
        {
            Vector3 from = part.cam.WorldToScreenPoint(part.poly1.transform.position), to = part.cam.WorldToScreenPoint(part.poly2.transform.position);
            Play(FormattableString.Invariant($"drag {from.x} {from.y} {to.x} {to.y}"));
        }
        Play("wait 1");
        Assert.Equal(BelvevexGame.eGameState.play, BelvevexGame.GetState());
        Assert.Equal(player.m_OTM.m_maxBP, player.GetBP());

        player.UseBP(100);
        float bp = player.GetBP();
        Play("hold recover\nwait 1\nrelease");
        Assert.True(player.GetBP() > bp);
    }

    [Fact]
    public void A_failed_touch_game_stuns_the_player()
    {
        Battle(eGameMode.battle);
        BelvevexPlayer player = Player();
        Play("wait 1");
        player.TakeBPDamage(9999);
        Play("wait 1");
        for (int i = 0; i < 40 && BelvevexGame.GetState() == BelvevexGame.eGameState.balance; i++) Play("wait 0.5");
        Assert.Equal(BelvevexGame.eGameState.play, BelvevexGame.GetState());
        Assert.False(((dtTouchManager)UnityEngine.Object.FindObjectsOfType(typeof(dtTouchManager))[0]).balance_result);
        Vector3 at = player.transform.position;
        Play("drag stick 230 128\nwait 0.5");
        Assert.Equal(at.x, player.transform.position.x, 1);
        Play("wait 6");
        Assert.Equal(player.m_OTM.m_maxBP, player.GetBP());
    }
}
