/*
 * Runs the debug and prototype scripts, mostly from an empty "none" scene. Each test builds
 * objects with host commands such as add, child and set, then checks each script's visible effect
 * on game info, the manager's mode, the camera, spawned objects or the log. The last test runs a
 * list of setups inside the battle scene and only checks that no engine error is added.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DebugScriptTests : GameTest
{
    [Fact]
    public void The_game_loader_s_arrows_set_up_a_battle_that_start_game_loads_additively()
    {
        m_host.Start("none");
        // The loader's arrow clicks set up the battle; Start Game then loads it while the loader
        // goes away.
        Play("add BelvevexGameLoader\nwait 0.1\nclick → 1\nclick → 2\nclick → 3\nclick → 8\nclick ← 4\nclick ← 4\nclick ← 4\nclick Start Game\nwait 1");
        BelvevexGameInfo info = BelvevexUserOptions.GetGameInfo();
        Assert.Equal((eStage)1, info.m_stage);
        Assert.Equal((eOTM)1, info.m_playerOTM);
        Assert.Equal(2, info.m_enemyNum);
        // Back from the first weapon wraps to the last, not to the count after it.
        Assert.Equal(eWeapon.megapon, info.m_playerWepLeft);
        Assert.NotNull(BelvevexGame.Instance());
        // The loader is gone once the game loads.
        Assert.Null(Find<BelvevexGameLoader>());
        // Two enemy slots hold machines, matching the enemy count chosen.
        Assert.Equal(2, Engine.AllObjects().Count(o => o.GetComponent(typeof(BelvevexEnemy)) != null && ((BelvevexEnemy)o.GetComponent(typeof(BelvevexEnemy))).m_OTM != null));
    }

    [Fact]
    public void The_game_main_changes_mode_on_request_and_its_reset_keeps_only_game_main()
    {
        m_host.Start("none");
        Play("add GameMain dtGameMain\nadd Other\nwait 0.1");
        // GameMain asks for the title level, which this scene set lacks, so the log shows the
        // failed load.
        Assert.Contains("Level 'dtTitle' (-1) couldn't be loaded", m_log.ToString());
        dtGameManager.reqestMode(1);
        Play("wait 0.1");
        Assert.Equal(1, dtGameManager.mode);
        // A frame after the request, the old mode 0 is kept in old_mode.
        Assert.Equal(0, dtGameManager.old_mode);
        // The Z key resets the scene, leaving GameMain as the only root object.
        Play("key Z\nwait 0.1");
        Assert.Equal(new[] { "GameMain" }, Engine.AllObjects().Where(o => o.transform.parent == null).Select(o => o.name));
    }

    [Fact]
    public void The_controller_keeps_touch_state_a_swipe_orbits_the_camera_and_a_tap_fires_a_shot()
    {
        m_host.Start("none");
        Play("add Controller gameController\nadd Player\nadd Cam Camera CameraMove\nset player Player\nset rlen -20\nset rlen2 5\n"
            + "add Gun ClickShot\nchild Bullet Rigidbody SphereCollider\nset shot Bullet\nset cam Cam\nwait 0.1");
        Transform cam = Find<CameraMove>().transform;
        float yaw = cam.eulerAngles.y;
        Play("hold 480 500");
        // A hold sets touch 0 to status 1 and keeps its starting point.
        Assert.Equal(1, GameCon.GetStatus(0));
        Assert.Equal(500f, GameCon.GetStartPos(0).y);
        Play("release\nwait 0.1");
        // The tap fires one shot; the count of two includes the Bullet template child plus its
        // clone.
        Assert.Equal(2, Engine.AllObjects().Count(o => o.name.StartsWith("Bullet")));
        Play("drag 100 100 400 100\ndrag 900 600 600 600");
        // Neither of these swipes turns the camera; only the swipe along y 100 from x 900 below
        // does.
        Assert.Equal(yaw, cam.eulerAngles.y);
        Play("drag 900 100 600 100");
        Assert.NotEqual(yaw, cam.eulerAngles.y);
    }

    [Fact]
    public void The_crate_spawner_fills_its_range_up_to_its_maximum_one_delay_apart()
    {
        m_host.Start("none");
        // With a 0.5 s delay, one crate exists after 0.6 s, and more follow until the maximum of
        // 3.
        Play("add mtCrateSpawner\nchild Crate BoxCollider\nset spawn Crate\nset RangeMin -10,0,-10\nset RangeMax 10,2,10\nset m_MaxCount 3\nset spawndelay 0.5\nwait 0.6");
        Assert.Single(Engine.AllObjects(), o => o.name == "Crate(Clone)");
        Play("wait 3");
        GameObject[] crates = Engine.AllObjects().Where(o => o.name == "Crate(Clone)").ToArray();
        Assert.Equal(3, crates.Length);
        // Every crate's x lies inside the configured range of -10 to 10.
        Assert.All(crates, c => Assert.InRange(c.transform.position.x, -10f, 10f));
    }

    [Fact]
    public void The_other_debug_scripts_start_and_run_their_frames_without_an_error()
    {
        m_host.Start("mtGameScene");
        // Sixteen child names, o0 to o15, fill both the obj and col lists of the stage script.
        string stage = string.Join(" ", Enumerable.Range(0, 16).Select(i => "o" + i));
        string[] setups =
        {
            "add kyFpsDisplay", "add GUIText BelvevexDebugLog\nset m_GUIManager GUI", "add dtDrawCheck", "add vertex_test", "add colorChangeTest",
            "add test", "add invisible_test", "add Body leftArmCreateTest\nchild Arm\nset arm_prefab Arm", "add hit_pos_test", "add test_manager",
            "add mtGUIResetScript", "add dtFrameRate",
            "add HUD BelvevexHUD\nchild Cross GUITexture\nchild Box GUITexture\nchild Diamond GUITexture\nchild Locked GUIText\nchild ArrowMark GUITexture\nchild Life GUITexture\n"
                + "set m_Crosshair Cross\nset m_TargetBox Box\nset m_LockDiamond Diamond\nset m_LockedText Locked\nset m_Arrow ArrowMark\nset m_LifeGauge Life\nset m_Camera MainCamera",
            "add Life BelvevexLifeIndicator\nchild HPText GUIText\nchild BPText GUIText",
            "add Stage04 dtStage04ObjFlg\n" + string.Join("\n", Enumerable.Range(0, 16).Select(i => "child o" + i + " MeshRenderer BoxCollider")) + "\nset obj " + stage + "\nset col " + stage
        };
        foreach (string setup in setups)
        {
            // Errors are counted per setup, so a failure names the setup and prints the log.
            int errors = Engine.ErrorCount;
            Play(setup + "\nwait 0.5");
            Assert.True(errors == Engine.ErrorCount, setup + "\n" + m_log);
        }
    }
}
