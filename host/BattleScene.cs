// The "mtGameScene" scene: the battle script with the player and three enemy controllers, the two
// cameras, the on-screen controls (BelvevexGUIManager, eGUIButton order), the HUD (kyHudControl
// with its sprites, numbers, controls, gauges and texts), the balance-error mini-game, the enemy
// HP bars, sound, object manager, prefab loader and loading screen. BelvevexGame comes last, since
// its Awake sets the battle up from all the others.
using System;
using UnityEngine;

public static class BattleScene
{
    public static void Build()
    {
        Transform root = Ui.Child("mtGameScene", null).transform;
        Prefabs.Loader(root);
        Ui.Add<BelvevexObjectManager>(Ui.Child("ObjectManager", root)).m_enableBuffers = false;
        kySoundManager sound = Ui.Sound(root);

        GameObject mainCam = Ui.Child("MainCamera", root);
        mainCam.tag = "MainCamera";
        Camera camera = Ui.Add<Camera>(mainCam);
        var follow = Ui.Add<BelvevexSmoothFollow>(mainCam);
        Camera fps = Ui.Add<Camera>(Ui.Child("FpsCamera", root));
        fps.enabled = false;

        kyHudControl hud = Hud(root, camera, sound);
        BelvevexGUIManager gui = Gui(root, camera);
        dtTouchManager balance = Balance(root, hud, camera);

        GameObject player = Machine("Player", root, typeof(BelvevexPlayer), "Player");
        var scrPlayer = (BelvevexPlayer)player.GetComponent(typeof(BelvevexPlayer));
        scrPlayer.m_cameraTarget = Ui.Child("CameraTarget", player.transform);
        scrPlayer.m_cameraTarget.transform.localPosition = new Vector3(0, 4, 0);
        follow.m_target = scrPlayer.m_cameraTarget.transform;
        follow.m_targetPosOffset = new Vector3(0, 4, -24);
        follow.m_targetLookOffset = new Vector3(0, 2, 20);
        var enemies = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            enemies[i] = Machine("Enemy" + i, root, typeof(BelvevexEnemy), "Enemy");
            var enemy = (BelvevexEnemy)enemies[i].GetComponent(typeof(BelvevexEnemy));
            enemy.m_enemy_no = i;
            enemy.m_sightRange = 300;
            enemy.m_sightFOV = 60;
            enemy.m_modeTimeMin = 1;
            enemy.m_modeTimeMax = 3;
            enemy.m_maxIdleTime = 2;
            // Off the stage until the game moves the enemies it uses to their spawn points.
            enemies[i].transform.position = new Vector3(0, 0, 1000 + 100 * i);
        }
        dtHpGauge bars = HpBars(root, enemies);

        GameObject go = Ui.Child("Game", root);
        var game = Ui.Add<BelvevexGame>(go);
        game.m_Player = player;
        game.m_Enemy = enemies;
        game.m_camera = camera;
        game.m_fpsCamera = fps;
        game.m_guiManager = gui;
        game.m_kyHUD = hud;
        game.m_kySoundMan = sound;
        game.m_dtBalanceError = balance;
        game.m_hpManager = bars;
        game.m_loadScreen = Ui.Loader(root);
    }

    /// <summary>A machine's controller: the script, a rigid body and a capsule, on its layer; BelvevexGame gives it its machine and weapons.</summary>
    static GameObject Machine(string name, Transform root, Type script, string layer)
    {
        GameObject go = Ui.Child(name, root);
        go.layer = LayerMask.NameToLayer(layer);
        Ui.Add<Rigidbody>(go).mass = 100;
        var body = Ui.Add<CapsuleCollider>(go);
        body.radius = 3;
        body.height = 8;
        // The capsule's foot is the machine's, which the game holds half a unit over the floor, and
        // a falling machine lands when its feet come that near; the capsule stops them at the floor.
        body.center = new Vector3(0, 4, 0);
        var otm = (BelvevexOTMController)go.AddComponent(script);
        otm.m_maxVelo = 30;
        otm.m_movForce = 150;
        otm.m_dragCoeff = 5;
        otm.m_rotRate = 120;
        otm.m_tiltRate = 60;
        otm.m_jumpForce = 2000;
        otm.m_lockToGround = true;
        otm.m_lockHeight = 0.5f;
        Prefabs.Fill(otm);
        return go;
    }

    // The dialogs that the game only fades in and out (play 100 and 101) get one animation, since
    // each animation of a control runs the fade and the first to end stops the control.
    static readonly kyHudList[] Dialogs = { kyHudList.CommonDlg, kyHudList.TutorialDlg, kyHudList.ResultDlg };

    static kyHudControl Hud(Transform root, Camera camera, kySoundManager sound)
    {
        GameObject go = Ui.Child("HUD", root);
        var hud = Ui.Add<kyHudControl>(go);
        hud.m_Camara = camera;
        hud.m_SoundManager = sound;
        Transform t = go.transform;
        hud.m_SprObj = new kyPackSprObj[(int)kyHudSprite.Num];
        for (int i = 0; i < hud.m_SprObj.Length; i++) hud.m_SprObj[i] = Ui.Pack(((kyHudSprite)i).ToString(), t, Vector2.zero, 20, 20);
        hud.m_NumberObj = new kySprNumber[(int)kyHudNumberObj.Num];
        for (int i = 0; i < hud.m_NumberObj.Length; i++)
        {
            var number = Ui.Add<kySprNumber>(Ui.Child(((kyHudNumberObj)i).ToString(), t));
            number.m_SpriteObj = new kyPackSprObj[10];
            for (int d = 0; d < 10; d++) number.m_SpriteObj[d] = Ui.Pack("digit" + d, number.transform, Vector2.zero, 10, 14);
            hud.m_NumberObj[i] = number;
        }
        hud.m_Control = new kySpriteControlBase[(int)kyHudList.End];
        for (int i = 0; i < hud.m_Control.Length; i++)
        {
            if (i == (int)kyHudList.Fade) hud.m_Fade = Ui.Fade("Fade", t, out hud.m_Control[i]);
            else if (Array.IndexOf(Dialogs, (kyHudList)i) >= 0) hud.m_Control[i] = Ui.Control(((kyHudList)i).ToString(), t, 0);
            else hud.m_Control[i] = Ui.Control(((kyHudList)i).ToString(), t, 0, 1, 2, 3);
        }
        hud.m_Control_en = new[] { Ui.Control("BodyButton_en", t, 0, 1, 2, 3), Ui.Control("ResultDlg_en", t, 0) };
        hud.m_SprDlgButton = new[] { Ui.PackOf(hud.m_Control[(int)kyHudList.CommonButton01]), Ui.PackOf(hud.m_Control[(int)kyHudList.CommonButton02]) };
        hud.m_Text = new SpriteText[16];
        for (int i = 0; i < hud.m_Text.Length; i++) hud.m_Text[i] = Ui.Text("Text" + i, t);
        hud.m_TutorialPic = new kyPackSprObj[13];
        for (int i = 0; i < hud.m_TutorialPic.Length; i++) hud.m_TutorialPic[i] = Ui.Pack("TutorialPic" + i, t, Vector2.zero, 100, 60);
        var dlg = (kySprDataObj)hud.m_Control[(int)kyHudList.TutorialDlg].GetComponent(typeof(kySprDataObj));
        dlg.m_BinaryData = new[] { Ui.Frames(5), Ui.Frames(5) };
        dlg.m_PackList = new[] { hud.m_TutorialPic[0], hud.m_TutorialPic[1] };
        hud.m_TutorialDlg = dlg;
        Texts(hud);
        // The HUD's dialogs animate while the game is paused.
        foreach (kySpriteControlBase c in hud.m_Control)
            foreach (Component anim in c.gameObject.GetComponents(typeof(kySprDataObj))) ((kySprDataObj)anim).m_bNo_Pause = true;
        var gauge = Ui.Add<dtGaugeMask>(Ui.Child("Gauge", t));
        Masks(gauge);
        hud.m_Gauge = gauge;
        return hud;
    }

    /// <summary>
    /// The HUD's texts on what shows them: the pause labels on their buttons, which the pause menu
    /// shows; the question on the common dialog, which shows its two answers; the stage and rank on
    /// the stage panel, the name, weapons and SP on the player's and enemies' panels, the tutorial
    /// message on its dialog and the survival score on the result dialog in either language.
    /// </summary>
    static void Texts(kyHudControl hud)
    {
        kySpriteControlBase[] c = hud.m_Control;
        SpriteText[] t = hud.m_Text;
        for (int i = 0; i < 4; i++)
        {
            kyPackSprObj button = Ui.PackOf(c[(int)kyHudList.PauseButton01 + i]);
            Ui.On(t[i], button);
            Ui.Show(button, c[(int)kyHudList.PauseMenu]);
        }
        Ui.On(t[4], Ui.PackOf(c[(int)kyHudList.CommonDlg]));
        for (int i = 0; i < 2; i++)
        {
            Ui.On(t[5 + i], hud.m_SprDlgButton[i]);
            Ui.Show(hud.m_SprDlgButton[i], c[(int)kyHudList.CommonDlg]);
        }
        Ui.Plate(t[7], c[(int)kyHudList.StageInfo]);
        Ui.Plate(t[8], c[(int)kyHudList.StageInfo]);
        for (int i = 9; i <= 12; i++)
            Ui.Plate(t[i], c[(int)kyHudList.CharaInfo], c[(int)kyHudList.EnemyInfo], c[(int)kyHudList.EnemyInfo2], c[(int)kyHudList.EnemyInfo3]);
        Ui.Plate(t[13], c[(int)kyHudList.TutorialDlg]);
        Ui.Plate(t[14], c[(int)kyHudList.ResultDlg], hud.m_Control_en[1]);
        Ui.Plate(t[15], c[(int)kyHudList.ResultDlg], hud.m_Control_en[1]);
    }

    /// <summary>Gives a script's unset object fields blank children with a mesh, a renderer and dtMaskPoly, as the gauges need.</summary>
    static void Masks(Component c)
    {
        foreach (var f in c.GetType().GetFields())
        {
            if (f.FieldType == typeof(GameObject) && f.GetValue(c) == null) f.SetValue(c, Mask(f.Name, c.transform));
            if (f.FieldType == typeof(GameObject[]) && ((GameObject[])f.GetValue(c)).Length == 0)
                f.SetValue(c, new[] { Mask(f.Name + 0, c.transform), Mask(f.Name + 1, c.transform), Mask(f.Name + 2, c.transform) });
        }
    }

    static GameObject Mask(string name, Transform parent)
    {
        GameObject go = Ui.Child(name, parent);
        Ui.Add<MeshFilter>(go);
        Ui.Add<MeshRenderer>(go);
        Ui.Add<dtMaskPoly>(go);
        return go;
    }

    static T Button<T>(string name, Transform parent, BelvevexGUIManager gui, float x, float y, float size, int layer = 0) where T : BelvevexGraphic2D
    {
        GameObject go = Ui.Child(name, parent);
        var b = Ui.Add<T>(go);
        b.m_GUIManager = gui;
        b.m_layer = layer;
        b.m_vecScreenRelPos = new Vector2(x, y);
        b.m_vecRelativeDimensions = new Vector2(size, size);
        b.m_anchor = BelvevexGraphic2D.eAnchor.middle_center;
        Ui.Targets.Add(new System.Collections.Generic.KeyValuePair<string, Func<Rect>>(name, () => b.guiTexture.pixelInset));
        return b;
    }

    static BelvevexGUIManager Gui(Transform root, Camera camera)
    {
        GameObject go = Ui.Child("GUI", root);
        var gui = Ui.Add<BelvevexGUIManager>(go);
        gui.m_camera = camera;
        Transform t = go.transform;
        var objects = new BelvevexGUIObject[12];
        objects[(int)eGUIButton.zoom] = Button<BelvevexGUIButton>("zoom", t, gui, 0.93f, 0.62f, 0.07f);
        objects[(int)eGUIButton.left] = Button<BelvevexGUIButton>("left", t, gui, 0.68f, 0.93f, 0.07f);
        objects[(int)eGUIButton.right] = Button<BelvevexGUIButton>("right", t, gui, 0.93f, 0.93f, 0.07f);
        objects[(int)eGUIButton.body] = Button<BelvevexGUIButton>("body", t, gui, 0.805f, 0.93f, 0.07f);
        objects[(int)eGUIButton.jump] = Button<BelvevexGUIButton>("jump", t, gui, 0.93f, 0.47f, 0.07f);
        objects[(int)eGUIButton.search] = Button<BelvevexGUIButton>("search", t, gui, 0.07f, 0.62f, 0.07f);
        objects[(int)eGUIButton.recover] = Button<BelvevexGUIButton>("recover", t, gui, 0.07f, 0.47f, 0.07f);
        objects[(int)eGUIButton.pause] = Button<BelvevexGUIButton>("pause", t, gui, 0.5f, 0.95f, 0.06f);
        objects[(int)eGUIButton.stick] = Button<BelvevexPad>("stick", t, gui, 0.15f, 0.2f, 0.22f);
        objects[(int)eGUIButton.pad] = Button<BelvevexTrackball>("pad", t, gui, 0.82f, 0.2f, 0.22f);
        var edge = Ui.Add<BelvevexEdgeScroller>(Ui.Child("edge", t));
        edge.m_GUIManager = gui;
        edge.m_relTopScroll = 0.1f;
        edge.m_relBotScroll = 0.1f;
        edge.m_screenRelThickness = new Vector2(0.1f, 0.1f);
        objects[(int)eGUIButton.edge] = edge;
        var aim = Button<BelvevexGUIPointer>("aim", t, gui, 0.5f, 0.5f, 0.06f, 1);
        aim.m_screenWidthRelMovSpeed = 0.5f;
        // A finger pressed anywhere on the pointer grabs it and drags it while it stays down.
        aim.m_vecCenterRelRad = 1;
        aim.m_movable = true;
        aim.m_keepDownOutsideArea = true;
        objects[(int)eGUIButton.aim] = aim;
        edge.m_pointer = aim;
        gui.m_guiObjects = objects;
        gui.m_maxGUIObjects = objects.Length;
        var input = Ui.Add<BelvevexInput>(Ui.Child("Input", t));
        input.m_stick = new[] { objects[(int)eGUIButton.stick].gameObject };
        input.m_edgeScroller = edge;
        input.m_GUICamera = camera;
        return gui;
    }

    static dtTouchManager Balance(Transform root, kyHudControl hud, Camera camera)
    {
        GameObject go = Ui.Child("BalanceError", root);
        var touch = Ui.Add<dtTouchManager>(go);
        touch.m_kyHUD = hud;
        touch.m_balance_time = 8;
        // The mini-game's pieces are placed through an orthographic camera one unit to the pixel.
        var lens = Ui.Add<Camera>(Ui.Child("BalanceCamera", go.transform));
        lens.orthographic = true;
        lens.orthographicSize = Screen.height / 2f;
        lens.enabled = false;
        camera = lens;
        touch.poly_obj = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            GameObject p = Ui.Child("poly" + i, go.transform);
            var poly = Ui.Add<dtCreatePolygon>(p);
            poly.cam = camera;
            poly.parent_pos = go.transform;
            poly.parent_manager = touch;
            poly.m_pos_no = i;
            poly.poly1 = Mask("poly1", p.transform);
            poly.poly2 = Mask("poly2", p.transform);
            poly.poly1_hahen = Mask("poly1_hahen", p.transform);
            touch.poly_obj[i] = p;
            // While the mini-game shows a piece, it and the place it goes on are touch targets.
            Ui.Targets.Add(new System.Collections.Generic.KeyValuePair<string, Func<Rect>>("Piece" + i, () => Around(poly, poly.poly1)));
            Ui.Targets.Add(new System.Collections.Generic.KeyValuePair<string, Func<Rect>>("Place" + i, () => Around(poly, poly.poly2)));
        }
        return touch;
    }

    /// <summary>The screen rect of a shown piece, as wide as the 35 units within which a drop counts; empty while it is hidden.</summary>
    static Rect Around(dtCreatePolygon poly, GameObject part)
    {
        if (!poly.active_flg || !part.active) return new Rect();
        Vector3 p = poly.cam.WorldToScreenPoint(part.transform.position);
        return new Rect(p.x - 35, p.y - 35, 70, 70);
    }

    static dtHpGauge HpBars(Transform root, GameObject[] enemies)
    {
        var bars = Ui.Add<dtHpGauge>(Ui.Child("HpGauge", root));
        bars.m_enemy = Array.ConvertAll(enemies, e => e.transform);
        Masks(bars);
        return bars;
    }
}
