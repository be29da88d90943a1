// The "Garage" scene: the garage script with its 44 sprite controls (ekyGarageSprControl) and the
// three English ones, its 19 texts (ekySprText), the fade, the dialog, the tournament list with its
// scroll slider, the model viewer on the game's own machine and weapon prefabs, sound, save data
// and the loading screen.
using System.Linq;
using UnityEngine;

public static class GarageScene
{
    public static void Build()
    {
        Transform root = Ui.Child("Garage", null).transform;
        var garage = Ui.Add<Garage>(root.gameObject);
        Transform panel = Ui.Child("Controls", root).transform;
        var controls = new kySpriteControlBase[(int)ekyGarageSprControl.Num];
        garage.m_Fade = Ui.Fade("Fade", panel, out controls[0]);
        garage.m_FadeControl = controls[0];
        kyPackSprObj scroll = Ui.Pack("ScrollTarget", panel, new Vector2(0, 0), 1, 1);
        garage.m_ScrollTarget = scroll;
        garage.m_ListButton = new kyPackSprObj[4];
        garage.m_KingButton = new kyPackSprObj[4];
        for (int i = 1; i < controls.Length; i++)
        {
            string name = ((ekyGarageSprControl)i).ToString();
            if (i >= 19 && i <= 26)
            {
                // The tournament rows hang from the scroll target, which the slider moves.
                int row = (i - 19) % 4;
                controls[i] = Ui.Control(name, panel, new Vector2(i <= 22 ? -60 : 60, -40 + 40 * row), 100, 30);
                kyPackSprObj pack = Ui.PackOf(controls[i]);
                pack.m_Parent = scroll;
                if (i <= 22) garage.m_ListButton[row] = pack; else garage.m_KingButton[row] = pack;
            }
            else controls[i] = Ui.Control(name, panel);
        }
        garage.m_SpriteControl = controls;
        garage.m_SpriteControl_en = new[]
        {
            Ui.Control("OpenFeintButton01_en", panel), Ui.Control("ResultTnmt_en", panel), Ui.Control("ResultSurvival_en", panel)
        };
        garage.m_SpriteText = new SpriteText[(int)ekySprText.Num];
        for (int i = 0; i < garage.m_SpriteText.Length; i++) garage.m_SpriteText[i] = Ui.Text(((ekySprText)i).ToString(), panel);
        Texts(garage.m_SpriteText, controls, garage.m_SpriteControl_en, garage);
        garage.m_EventNameList = new string[7];
        garage.m_SliderControl = Ui.Slider("TourSlider", panel, new Vector2(170, 0), kySliderType.Vertical);
        garage.m_kyDialog = Dialog(root);
        garage.m_SoundManager = Ui.Sound(root);
        garage.m_kyDialog.m_SoundMng = garage.m_SoundManager;
        garage.m_SaveData = Ui.SaveData(root);
        garage.m_LoadGame = Ui.Loader(root);

        Prefabs.Loader(root);
        GameObject model = Ui.Child("ModelPlayer", root);
        Ui.Add<Rigidbody>(model).useGravity = false;
        var viewer = Ui.Add<BelvevexModelViewer>(model);
        viewer.m_player = Ui.Add<BelvevexOTMController>(model);
        var turn = Ui.Add<kyModelControl>(Ui.Child("ModelControl", root));
        turn.m_ModelControl = model.transform;
        turn.m_Hit = Ui.Pack("ModelHit", panel, new Vector2(0, 0), 120, 120);
        Ui.Target("ModelHit", turn.m_Hit);
        garage.m_ModelViewer = viewer;
        garage.m_ModelControl = turn;
    }

    /// <summary>
    /// Each text (ekySprText) on the panels (ekyGarageSprControl) that the game opens in the select
    /// flows where it fills that text, the result panels in either language: the name on custom and
    /// results, the name being typed on the name entry, the machine, weapon or speaker name and the
    /// message on the machine, tour, arm, weapon, spec, story and result panels (the message on the
    /// garage and custom ones too), the specs on the machine, arm, weapon and spec panels, the class
    /// and rank on the tournament intro, the record and the survival scores on their results. The
    /// tournament rows sit on their list buttons, which the tour panel shows.
    /// </summary>
    static void Texts(SpriteText[] t, kySpriteControlBase[] c, kySpriteControlBase[] en, Garage garage)
    {
        kySpriteControlBase[] specs = { c[1], c[35], c[36], c[37], c[38] };
        kySpriteControlBase[] named = specs.Concat(new[] { c[4], c[41], c[42], c[43], en[1], en[2] }).ToArray();
        Ui.Plate(t[0], c[3], c[42], c[43], en[1], en[2]);
        Ui.Plate(t[1], c[39]);
        Ui.Plate(t[2], named);
        Ui.Plate(t[3], specs);
        Ui.Plate(t[12], specs);
        Ui.Plate(t[4], c[40]);
        Ui.Plate(t[5], c[40]);
        Ui.Plate(t[10], c[42], en[1]);
        Ui.Plate(t[11], named.Concat(new[] { c[2], c[3] }).ToArray());
        for (int i = 13; i <= 18; i++) Ui.Plate(t[i], c[43], en[2]);
        for (int row = 0; row < 4; row++)
        {
            Ui.On(t[6 + row], garage.m_ListButton[row]);
            Ui.Show(garage.m_ListButton[row], c[4]);
            Ui.Show(garage.m_KingButton[row], c[4]);
        }
    }

    /// <summary>The generic dialog: its panel, two buttons and a fade (ekyDialogSprControl), and three texts.</summary>
    public static kyDialog Dialog(Transform parent)
    {
        GameObject go = Ui.Child("Dialog", parent);
        var dialog = Ui.Add<kyDialog>(go);
        dialog.m_Control = new kySpriteControlBase[4];
        dialog.m_Control[0] = Ui.Control("DialogOpen", go.transform, 0);
        dialog.m_Control[1] = Ui.Control("DialogButton01", go.transform);
        dialog.m_Control[2] = Ui.Control("DialogButton02", go.transform);
        dialog.m_Fade = Ui.Fade("DialogFade", go.transform, out dialog.m_Control[3]);
        dialog.m_SprDlgButton = new[] { Ui.PackOf(dialog.m_Control[1]), Ui.PackOf(dialog.m_Control[2]) };
        dialog.m_Text = new[] { Ui.Text("DialogMessage", go.transform), Ui.Text("DialogButton01Text", go.transform), Ui.Text("DialogButton02Text", go.transform) };
        // The panel shows its two buttons; the message sits on the panel, each label on its button.
        Ui.Show(dialog.m_SprDlgButton[0], dialog.m_Control[0]);
        Ui.Show(dialog.m_SprDlgButton[1], dialog.m_Control[0]);
        Ui.On(dialog.m_Text[0], Ui.PackOf(dialog.m_Control[0]));
        Ui.On(dialog.m_Text[1], dialog.m_SprDlgButton[0]);
        Ui.On(dialog.m_Text[2], dialog.m_SprDlgButton[1]);
        return dialog;
    }
}
