// Builds the game's sprite interface out of its own classes (kySpriteControlBase, kySprDataObj,
// kyPackSprObj, kySprFade2, kySliderControl, SpriteText) with blank placeholder art: each animation
// is a few frames of a sprite at rest, and each control gets its own place on the screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Ui
{
    // The sprite scripts' virtual screen: 426 by 284 units, centred, y pointing down.
    public const float Width = 426f, Height = 284f;
    static int s_cell;

    /// <summary>Named places that the host can tap, listed when a scene loads.</summary>
    public static readonly List<KeyValuePair<string, Func<Rect>>> Targets = new List<KeyValuePair<string, Func<Rect>>>();

    public static void Reset()
    {
        s_cell = 0;
        Targets.Clear();
    }

    /// <summary>The next free cell of a 14 by 9 grid, so that no two controls overlap.</summary>
    public static Vector2 NextCell()
    {
        int i = s_cell++;
        return new Vector2(-Width / 2 + 15 + (i % 14) * 30, -Height / 2 + 16 + (i / 14 % 9) * 31);
    }

    /// <summary>Screen pixels (origin bottom left) of a rect given in virtual units by its centre.</summary>
    public static Rect ToScreen(Vector2 centre, float w, float h)
    {
        float sx = Screen.width / Width, sy = Screen.height / Height;
        return new Rect((centre.x - w / 2 + Width / 2) * sx, (Height / 2 - centre.y - h / 2) * sy, w * sx, h * sy);
    }

    /// <summary>Sprite animation data: a header and frames of one sprite at rest, fully visible.</summary>
    public static TextAsset Frames(int frames)
    {
        var m = new MemoryStream();
        var w = new BinaryWriter(m);
        w.Write((uint)frames); w.Write(0u); w.Write(0u); w.Write((short)0); w.Write((short)0); w.Write((short)0);
        for (int f = 0; f < frames; f++)
        {
            var rec = new byte[48];
            BitConverter.GetBytes(100f).CopyTo(rec, 12);
            BitConverter.GetBytes(100f).CopyTo(rec, 16);
            rec[36] = rec[37] = rec[38] = rec[39] = 100;
            rec[40] = 1;
            w.Write(rec);
        }
        return new TextAsset { name = "anim", bytes = m.ToArray() };
    }

    public static GameObject Child(string name, Transform parent)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.parent = parent;
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component { return (T)go.AddComponent(typeof(T)); }

    public static kyPackSprObj Pack(string name, Transform parent, Vector2 pos, float w, float h)
    {
        GameObject go = Child(name, parent);
        var button = Add<UIButton>(go);
        button.SetSize(w, h);
        var pack = Add<kyPackSprObj>(go);
        pack.m_UIButton = button;
        pack.m_Pos = pos;
        return pack;
    }

    public static SpriteText Text(string name, Transform parent)
    {
        return Add<SpriteText>(Child(name, parent));
    }

    /// <summary>A button or panel: a control with a five-frame animation for each mode it plays; modes of 100 and up need none.</summary>
    public static kySpriteControlBase Control(string name, Transform parent, params int[] modes)
    {
        return Control(name, parent, NextCell(), 28, 26, modes);
    }

    public static kySpriteControlBase Control(string name, Transform parent, Vector2 pos, float w, float h, params int[] modes)
    {
        GameObject go = Child(name, parent);
        kyPackSprObj pack = Pack(name + "Sprite", go.transform, pos, w, h);
        var control = Add<kySpriteControlBase>(go);
        foreach (int mode in modes.Length > 0 ? modes : new[] { 0, 1 })
        {
            var anim = Add<kySprDataObj>(go);
            anim.m_BinaryData = new[] { Frames(5) };
            anim.m_Mode = mode;
            anim.m_bPack = true;
            anim.m_PackList = new[] { pack };
        }
        Target(name, pack);
        return control;
    }

    /// <summary>Puts a text on the sprite that shows it: the text sits on the sprite's object, which fades and hides it.</summary>
    public static void On(SpriteText text, kyPackSprObj pack)
    {
        pack.m_Text = text;
        text.transform.parent = pack.transform;
    }

    /// <summary>Adds a sprite to panels' animations, as a panel's sprites are shown, faded and hidden with it.</summary>
    public static void Show(kyPackSprObj pack, params kySpriteControlBase[] panels)
    {
        foreach (kySpriteControlBase panel in panels)
            foreach (Component c in panel.gameObject.GetComponents(typeof(kySprDataObj)))
            {
                var anim = (kySprDataObj)c;
                anim.m_PackList = anim.m_PackList.Concat(new[] { pack }).ToArray();
                anim.m_BinaryData = anim.m_BinaryData.Concat(new[] { anim.m_BinaryData[0] }).ToArray();
            }
    }

    /// <summary>A text on a plate of its own that the panels show: the panels the game opens where it fills the text.</summary>
    public static void Plate(SpriteText text, params kySpriteControlBase[] panels)
    {
        kyPackSprObj plate = Pack(text.name + "Plate", text.transform.parent, Vector2.zero, 100, 20);
        On(text, plate);
        Show(plate, panels);
    }

    public static kyPackSprObj PackOf(kySpriteControlBase control)
    {
        return ((kySprDataObj)control.GetComponent(typeof(kySprDataObj))).m_PackList[0];
    }

    public static void Target(string name, kyPackSprObj pack)
    {
        Targets.Add(new KeyValuePair<string, Func<Rect>>(name, () => ToScreen(pack.getPosition(), pack.m_UIButton.width, pack.m_UIButton.height)));
    }

    /// <summary>A full-screen fade: a control driven by kySprFade2 over one sprite.</summary>
    public static kySprFade2 Fade(string name, Transform parent, out kySpriteControlBase control)
    {
        GameObject go = Child(name, parent);
        kyPackSprObj pack = Pack(name + "Sprite", go.transform, Vector2.zero, Width, Height);
        control = Add<kySpriteControlBase>(go);
        var fade = Add<kySprFade2>(go);
        fade.m_SpriteObj = pack;
        fade.m_AFData = new[] { new kyAFData() };
        return fade;
    }

    public static kySliderControl Slider(string name, Transform parent, Vector2 pos, kySliderType type)
    {
        GameObject go = Child(name, parent);
        kyPackSprObj track = Pack(name + "Track", go.transform, pos, 260, 10);
        kyPackSprObj knob = Pack(name + "Knob", go.transform, Vector2.zero, 20, 20);
        knob.m_Parent = track;
        kyPackSprObj grab = Pack(name + "Grab", go.transform, Vector2.zero, 30, 30);
        grab.m_Parent = knob;
        var slider = Add<kySliderControl>(go);
        slider.m_SprObj = new[] { knob, grab };
        slider.m_SliderType = type;
        Target(name, grab);
        return slider;
    }

    /// <summary>The sound manager with its channels and a silent clip for every sound it may play.</summary>
    public static kySoundManager Sound(Transform parent)
    {
        GameObject go = Child("SoundManager", parent);
        var sound = Add<kySoundManager>(go);
        int channels = 8;
        sound.m_AudioSource = new AudioSource[channels];
        sound.m_AudioData = new kyAudioData[channels];
        for (int i = 0; i < channels; i++)
        {
            sound.m_AudioSource[i] = Add<AudioSource>(Child("Channel" + i, go.transform));
            sound.m_AudioData[i] = new kyAudioData();
        }
        sound.m_AudioClip = new AudioClip[(int)kySoundList.Num];
        for (int i = 0; i < sound.m_AudioClip.Length; i++)
            sound.m_AudioClip[i] = new AudioClip { name = ((kySoundList)i).ToString(), length = i <= 5 ? 4f : 0.5f };
        return sound;
    }

    public static kySaveDataManager SaveData(Transform parent)
    {
        var save = Add<kySaveDataManager>(Child("SaveData", parent));
        save.m_SaveGame = new kySaveGame[8];
        for (int i = 0; i < 8; i++) save.m_SaveGame[i] = new kySaveGame();
        return save;
    }

    public static LoadGame Loader(Transform parent)
    {
        GameObject go = Child("LoadGame", parent);
        var load = Add<LoadGame>(go);
        load.m_Text = new[] { Text("LoadingText", go.transform), Text("LoadingShadow", go.transform), Text("LoadingHint", go.transform) };
        load.m_Sprite = Pack("LoadingSprite", go.transform, Vector2.zero, Width, Height);
        return load;
    }
}
