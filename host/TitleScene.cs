// The "Title" scene: the title script with its ten sprite controls (ekyTitleSprControl), the
// background fade, the two volume sliders, sound, save data and the loading screen.
using UnityEngine;

public static class TitleScene
{
    public static void Build()
    {
        Transform root = Ui.Child("Title", null).transform;
        var title = Ui.Add<Title>(root.gameObject);
        title.m_SpriteControl = new kySpriteControlBase[10];
        Transform panel = Ui.Child("Controls", root).transform;
        title.m_SpriteControl[0] = Ui.Control("StartButton", panel, new Vector2(0, 50), 120, 30);
        title.m_SpriteControl[1] = Ui.Control("OptionButton", panel, new Vector2(0, 90), 120, 30);
        title.m_SpriteControl[3] = Ui.Control("Title", panel, new Vector2(0, -70), 300, 60, 0);
        // The logo plays for two seconds, through the background's fade-in 1.6 s into it.
        ((kySprDataObj)title.m_SpriteControl[3].GetComponent(typeof(kySprDataObj))).m_BinaryData = new[] { Ui.Frames(60) };
        title.m_SpriteControl[4] = Ui.Control("Option_In", panel, new Vector2(0, 0), 320, 60, 0);
        title.m_SpriteControl[5] = Ui.Control("Option_Sel_Back", panel, new Vector2(-70, 110), 100, 30);
        title.m_SpriteControl[6] = Ui.Control("Option_Sel_Default", panel, new Vector2(70, 110), 100, 30);
        title.m_SpriteControl[7] = Ui.Control("Title2", panel, new Vector2(0, -110), 300, 30, 0);
        title.m_FadeBG = Ui.Fade("FadeBG", panel, out title.m_SpriteControl[8]);
        title.m_SpriteControl[9] = Ui.Control("OpenFeint", panel, new Vector2(170, 120), 60, 30);
        title.m_SliderControl = new[]
        {
            Ui.Slider("BgmSlider", panel, new Vector2(0, -30), kySliderType.Horizon),
            Ui.Slider("SeSlider", panel, new Vector2(0, 30), kySliderType.Horizon)
        };
        title.m_SoundManager = Ui.Sound(root);
        title.m_SaveData = Ui.SaveData(root);
        title.m_LoadGame = Ui.Loader(root);
    }
}
