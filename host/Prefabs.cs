// The prefabs the game instantiates, built once in code with blank placeholder art: the four
// stages, the eight machines with their SP weapons, the twenty arm weapons and their projectiles.
// Inspector fields that a class names and the host does not set itself get a blank child object
// (with the named animations and two particle emitters), as a blank prefab would give them, and
// the rigid body, capsule or sprite animation that a shot names gets one carrying that part.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Prefabs
{
    public static GameObject[] Stages, Machines, Weapons;

    static readonly Type[] s_machine =
    {
        typeof(BelvevexOtm00), typeof(BelvevexOtm01), typeof(TortezaOtm02), typeof(BelvevexOtm03),
        typeof(BelvevexOtmBase), typeof(TortezaOtm05), typeof(BelvevexOtm06), typeof(BelvevexOtmBase)
    };

    // Each machine's SP weapon (system text 24..31) and what it fires. SPBase itself launches
    // nothing: Kotetsu's blade (range 0) rides on a dash as the charge's shot does, and Drakenor's
    // homing row 7 fires missiles as Odin's homing row 5 does.
    static readonly Type[] s_sp =
    {
        typeof(BelvevexWepSPGiantLaser), typeof(BelvevexWepSPValkyrie), typeof(TortezaWepSPDrill), typeof(BelvevexWepSPHimiko),
        typeof(BelvevexWepSPCharge), typeof(TortezaWepSPLucifer), typeof(BelvevexWepSPCharge), typeof(TortezaWepSPLucifer)
    };
    static readonly Type[] s_spShot =
    {
        typeof(BelvevexProjTrailed), typeof(TortezaProjSPMissile), typeof(TortezaProjSPDrill), typeof(BelvevexProjBase),
        typeof(TortezaProjBlade), typeof(TortezaProjSPMissile), typeof(BelvevexProjBase), typeof(TortezaProjSPMissile)
    };

    // The arm weapons in eWeapon order, with the weapon class and the projectile class that each name implies.
    // Four have no class of their own, and BelvevexWepBase only gates and counts a shot: the beam
    // rifle fires one beam as the light laser does; the magnum and the cannon, one shot a press
    // (multifire 1), take the single-shot launcher; the pitcher throws its ball level from above
    // the muzzle as the megapon does, whose shot is built as TortezaProjMechPitcher is.
    static readonly Type[] s_weapon =
    {
        typeof(BelvevexWepLightlaser), typeof(BelvevexWep3Bazooka), typeof(BelvevexWepMachinegun), typeof(BelvevexWepGrenade),
        typeof(BelvevexWepLightlaser), typeof(BelvevexWepA5Missile), typeof(TortezaWepKarasu), typeof(TortezaWepBowGun),
        typeof(TortezaWepBowGun), typeof(TortezaWepPileBunker), typeof(TortezaWepBowGun), typeof(TortezaWepMine),
        typeof(TortezaWepCrossLaser), typeof(TortezaWepFlame), typeof(BelvevexWepGatling), typeof(TortezaWepRocketPunch),
        typeof(TortezaWepHammer), typeof(TortezaWepMegaPon), typeof(TortezaWepMegaPon), typeof(BelvevexWepLightlaser)
    };
    static readonly Type[] s_shot =
    {
        typeof(BelvevexProjTrailed), typeof(BelvevexProjRocket), typeof(BelvevexProjBase), typeof(BelvevexProjGrenade),
        typeof(BelvevexProjTrailed), typeof(BelvevexProjBase), typeof(TortezaProjRocketPunch), typeof(BelvevexProjBase),
        typeof(BelvevexProjBase), typeof(TortezaProjPileBunker), typeof(BelvevexProjBase), typeof(TortezaProjMine),
        typeof(BelvevexProjBase), typeof(TortezaProjFlame), typeof(BelvevexProjGatling), typeof(TortezaProjRocketPunch),
        typeof(TortezaProjHammer), typeof(TortezaProjMechPitcher), typeof(TortezaProjMegaPon), typeof(BelvevexProjTrailed)
    };

    // The parts a shot keeps on a child: the hammer's star bodies, the flame's collider, the pitcher's blast sprite.
    static readonly Type[] s_parts = { typeof(Rigidbody), typeof(CapsuleCollider), typeof(dtSpriteAnimation) };

    static readonly string[] s_clips = { "idle", "extend", "fire", "retract", "death", "Take 001", "base" };

    public static void Ensure()
    {
        if (Machines != null) return;
        // The project's layer matrix: shots pass each other, as a volley's missiles leave side by side.
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("Projectile"), LayerMask.NameToLayer("Projectile"));
        Engine.BuildingPrefab = true;
        Stages = new GameObject[4];
        for (int i = 0; i < 4; i++) Stages[i] = Stage("stage0" + (i + 1));
        Machines = new GameObject[8];
        for (int i = 0; i < 8; i++) Machines[i] = Machine(i);
        Weapons = new GameObject[s_weapon.Length];
        for (int i = 0; i < Weapons.Length; i++) Weapons[i] = Weapon(i);
        Engine.BuildingPrefab = false;
    }

    public static Animation Clips(GameObject go, float length)
    {
        var anim = (Animation)go.GetComponent(typeof(Animation)) ?? Ui.Add<Animation>(go);
        foreach (string c in s_clips) anim.AddClip(new AnimationClip { name = c, length = length }, c);
        return anim;
    }

    /// <summary>A blank object: the named animations and two particle emitters, as effects and models need.</summary>
    public static GameObject Blank(string name, Transform parent)
    {
        GameObject go = Ui.Child(name, parent);
        Clips(go, 0.3f);
        for (int i = 0; i < 2; i++) Ui.Add<ParticleEmitter>(Ui.Child("emitter" + i, go.transform));
        Ui.Add<MeshRenderer>(go);
        return go;
    }

    /// <summary>Gives a script's unset object fields blank children, and its animation names a clip, as its prefab would.</summary>
    public static void Fill(Component c)
    {
        for (Type t = c.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                object v = f.GetValue(c);
                if (f.FieldType == typeof(GameObject) && v == null)
                {
                    GameObject blank = Blank(f.Name, c.transform);
                    // An effect removes itself through its death script once told to.
                    if (f.Name.Contains("ffect") || f.Name.Contains("Fx")) Ui.Add<BelvevexDeathScript>(blank);
                    f.SetValue(c, blank);
                }
                else if (f.FieldType == typeof(Transform) && v == null) f.SetValue(c, Blank(f.Name, c.transform).transform);
                else if (v == null && Array.IndexOf(s_parts, f.FieldType) >= 0) f.SetValue(c, Blank(f.Name, c.transform).AddComponent(f.FieldType));
                else if (f.FieldType == typeof(Transform[]) && ((Transform[])v).Length == 0)
                {
                    var list = new Transform[12];
                    for (int i = 0; i < list.Length; i++) list[i] = Blank(f.Name + i, c.transform).transform;
                    f.SetValue(c, list);
                }
                else if (f.FieldType == typeof(string) && (string)v == "" && f.Name.IndexOf("anim", StringComparison.OrdinalIgnoreCase) >= 0)
                    f.SetValue(c, f.Name.IndexOf("death", StringComparison.OrdinalIgnoreCase) >= 0 ? "death" : "base");
            }
        }
    }

    static GameObject Shot(string name, Type type, eWeapon weapon, eOTM machine)
    {
        GameObject go = Ui.Child(name, null);
        go.tag = "Projectile";
        go.layer = LayerMask.NameToLayer("Projectile");
        // The pitcher's ball falls in flight, as its blast turns gravity off.
        Ui.Add<Rigidbody>(go).useGravity = type == typeof(TortezaProjMechPitcher);
        if (weapon == eWeapon.SP && machine == eOTM.MikaGarneff)
        {
            // The giant laser's beam reaches its range down its -Y, which its weapon turns forward.
            var beam = Ui.Add<BoxCollider>(go);
            beam.size = new Vector3(1, mtParams.spWepStats[0].range, 1);
            beam.center = new Vector3(0, -beam.size.y / 2, 0);
        }
        else Ui.Add<SphereCollider>(go);
        Ui.Add<MeshRenderer>(go);
        var proj = (BelvevexProjBase)go.AddComponent(type);
        proj.m_overridePrefabStats = true;
        proj.m_wepType = weapon;
        proj.m_otmType = machine;
        if (proj is BelvevexProjGrenade) ((BelvevexProjGrenade)proj).m_damageSphere = Blast(name + "_blast", weapon, machine);
        Fill(proj);
        // The blade cuts as a trigger.
        go.collider.isTrigger = proj is TortezaProjBlade;
        if (proj is BelvevexProjRocket)
        {
            // A rocket dies and explodes through these two scripts on its own object.
            Fill(Ui.Add<BelvevexDeathScript>(go));
            var blast = Ui.Add<BelvevexExplosiveForce>(go);
            blast.m_layerMask = new[] { "Player", "Enemy", "StageObject" };
            Fill(blast);
        }
        return go;
    }

    /// <summary>A grenade's blast: a still trigger sphere that deals the grenade's damage to each machine it meets.</summary>
    static GameObject Blast(string name, eWeapon weapon, eOTM machine)
    {
        GameObject go = Ui.Child(name, null);
        go.layer = LayerMask.NameToLayer("Projectile");
        Ui.Add<Rigidbody>(go).useGravity = false;
        var sphere = Ui.Add<SphereCollider>(go);
        sphere.isTrigger = true;
        sphere.radius = 8;
        var blast = Ui.Add<BelvevexProjBase>(go);
        blast.m_overridePrefabStats = true;
        blast.m_wepType = weapon;
        blast.m_otmType = machine;
        blast.m_lifeTime = 0.3f;
        return go;
    }

    static void Arm(BelvevexWepBase wep, GameObject shot, eWeapon type)
    {
        wep.m_type = type;
        wep.m_overridePrefabStats = true;
        wep.m_projectile = shot;
        // The muzzle and the model turn with the aiming root, which a mirrored weapon turns back round.
        wep.m_armRoot = Ui.Child("armRoot", wep.transform);
        wep.m_spawnTrans = Ui.Child("spawn", wep.m_armRoot.transform).transform;
        wep.m_spawnTrans.localPosition = new Vector3(0, 0, 2);
        wep.m_modelRoot = Ui.Child("model", wep.m_armRoot.transform);
        // The fire clip holds a whole volley: the bazooka's third barrel fires 0.52 s into it.
        Clips(wep.m_modelRoot, 0.2f)["fire"].length = 0.6f;
        wep.m_animIdle = "idle";
        wep.m_animExtend = "extend";
        wep.m_animFire = "fire";
        wep.m_animRetract = "retract";
        Fill(wep);
    }

    static GameObject Weapon(int i)
    {
        GameObject go = Ui.Child(((eWeapon)i).ToString(), null);
        var wep = (BelvevexWepBase)go.AddComponent(s_weapon[i]);
        Paint(Ui.Add<dtColorChange>(go), go);
        Arm(wep, Shot(go.name + "_shot", s_shot[i], (eWeapon)i, eOTM.MikaGarneff), (eWeapon)i);
        // The hammer swings down from the end of its arm, which reaches out to the foe.
        if (wep is TortezaWepHammer) wep.m_spawnTrans.localPosition = new Vector3(0, 0, 10);
        // Two classes read their shot's speed and volley from inspector fields rather than the row.
        if (wep is BelvevexWepGatling) ((BelvevexWepGatling)wep).m_bulletVelo = mtParams.wepStats[i].speed;
        if (wep is TortezaWepCrossLaser) ((TortezaWepCrossLaser)wep).m_shot_num = mtParams.wepStats[i].multifire;
        return go;
    }

    static GameObject Machine(int k)
    {
        GameObject go = Ui.Child("otm0" + k, null);
        var otm = (BelvevexOtmBase)go.AddComponent(s_machine[k]);
        otm.m_otmType = (eOTM)k;
        // As imported models are, the model root is turned -90 degrees about X: its -Y points
        // forward and its Z up, which is what the weapons' aiming expects of the arms.
        otm.m_otmRoot = Ui.Child("root", go.transform);
        otm.m_otmRoot.transform.localRotation = Quaternion.Euler(-90, 0, 0);
        Clips(otm.m_otmRoot, 1f);
        otm.m_deathAnim = "death";
        otm.m_armLeft = Ui.Child("armL", otm.m_otmRoot.transform);
        otm.m_armRight = Ui.Child("armR", otm.m_otmRoot.transform);
        otm.m_posOffset = new Vector3(0, 4, 0);
        otm.m_BPrecovery = 30;
        otm.m_armLeft.transform.localPosition = new Vector3(-3, 0, 0);
        otm.m_armRight.transform.localPosition = new Vector3(3, 0, 0);
        Fill(otm);
        var sp = (BelvevexWepBase)go.AddComponent(s_sp[k]);
        sp.m_bHoldToFire = true;
        // Fire time holds the SP's volley: the Valkyrie's twelfth missile leaves 0.55 s in.
        ((BelvevexWepSPBase)sp).m_fireTime = 1;
        var lucifer = sp as TortezaWepSPLucifer;
        if (lucifer != null) { lucifer.m_missile_num = 6; lucifer.m_missile_itv = 0.1f; }
        Arm(sp, Shot(go.name + "_sp", s_spShot[k], eWeapon.SP, (eOTM)k), eWeapon.SP);
        // The SP fires from the front of the body, out of its capsule; the giant laser's spawn turns its -Y forward, as the model's is.
        sp.m_armRoot.transform.localPosition = new Vector3(0, 0, 3);
        if (sp is BelvevexWepSPGiantLaser) sp.m_spawnTrans.localRotation = Quaternion.Euler(-90, 0, 0);
        Paint(Ui.Add<dtColorChange>(go), otm.m_otmRoot).m_otm_no = (eOTM)k;
        return go;
    }

    /// <summary>A two-material model that dtColorChange tints: slot 0 with colour 1 and slot 1 with colour 2, one material block each for the player and three enemies.</summary>
    static dtColorChange Paint(dtColorChange colour, GameObject parent)
    {
        var body = Ui.Add<MeshRenderer>(Ui.Child("paint", parent.transform));
        body.sharedMaterials = new[] { new Material(), new Material() };
        colour.m_color_model = new Renderer[] { body };
        colour.m_color_tbl = new[] { 10, 20 };
        colour.m_mat_num1 = colour.m_mat_num2 = 1;
        colour.m_mat_change1 = new[] { new Material(), new Material(), new Material(), new Material() };
        colour.m_mat_change2 = new[] { new Material(), new Material(), new Material(), new Material() };
        return colour;
    }

    static GameObject Stage(string name)
    {
        GameObject go = Ui.Child(name, null);
        GameObject floor = Ui.Child("floor", go.transform);
        floor.layer = LayerMask.NameToLayer("StageCollider");
        floor.transform.localPosition = new Vector3(0, -5, 0);
        ((BoxCollider)Ui.Add<BoxCollider>(floor)).size = new Vector3(400, 10, 400);
        for (int i = 0; i < 4; i++)
        {
            GameObject wall = Ui.Child("wall" + i, go.transform);
            wall.layer = LayerMask.NameToLayer("StageWall");
            wall.transform.localPosition = Quaternion.Euler(0, 90 * i, 0) * new Vector3(0, 20, 205);
            wall.transform.localRotation = Quaternion.Euler(0, 90 * i, 0);
            ((BoxCollider)Ui.Add<BoxCollider>(wall)).size = new Vector3(420, 60, 10);
            // Blank scenery behind the wall, which the aim ray meets where it passes the walls.
            GameObject scenery = Ui.Child("scenery" + i, go.transform);
            scenery.layer = LayerMask.NameToLayer("Stage");
            scenery.transform.localPosition = Quaternion.Euler(0, 90 * i, 0) * new Vector3(0, 100, 230);
            scenery.transform.localRotation = wall.transform.localRotation;
            ((BoxCollider)Ui.Add<BoxCollider>(scenery)).size = new Vector3(480, 240, 10);
        }
        Transform spawns = Ui.Child(name + "_pos", go.transform).transform;
        for (int i = 0; i < 4; i++)
        {
            Transform p = Ui.Child("CHR_0" + (i + 1), spawns).transform;
            // The player's point faces the first enemy's across the middle; the others stand at the sides.
            Quaternion turn = Quaternion.Euler(0, new[] { 0, 180, 90, 270 }[i], 0);
            p.localPosition = turn * new Vector3(0, 0, -40);
            p.localRotation = turn;
        }
        GameObject cams = Ui.Child(name + "_camera", go.transform);
        var intro = Ui.Add<dtStageStartCameraManager>(cams);
        intro.cam_tbl = new GameObject[8];
        for (int i = 0; i < intro.cam_tbl.Length; i++)
        {
            intro.cam_tbl[i] = Ui.Child("cam" + i, cams.transform);
            Ui.Add<Camera>(intro.cam_tbl[i]);
            Clips(intro.cam_tbl[i], 1f);
        }
        intro.f_plane = Blank("f_plane", cams.transform);
        intro.stage_ani = Ui.Add<dtAnimation>(Blank("stage_ani", cams.transform));
        intro.char_ani = Ui.Add<dtAnimation>(Blank("char_ani", cams.transform));
        return go;
    }

    /// <summary>The scene's prefab loader over the prefabs.</summary>
    public static BelvevexPrefabLoader Loader(Transform parent)
    {
        Ensure();
        var loader = Ui.Add<BelvevexPrefabLoader>(Ui.Child("PrefabLoader", parent));
        loader.m_stages = Stages;
        loader.m_OTMs = Machines;
        loader.m_weapons = Weapons;
        return loader;
    }
}
