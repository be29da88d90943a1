/*
 * Drives the title scene through scripted input and checks what follows. The intro settles in the
 * input-wait state with buttons hittable and the title music looping. Start leads to the garage
 * through a loading screen that adds dots and shows a hint. The option sliders change and persist
 * the volumes, the dashboard button acts on release, and the message table switches with a
 * language environment variable. Tests start the host, feed wait, tap, hold, drag and release
 * commands through Play, then inspect components, the log and the sound list.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
    static AudioSource TitleMusic()
    {
        // Picks the first audio source playing the title clip, so First throws if the music is not
        // playing.
        return Find<kySoundManager>().m_AudioSource.First(a => a.isPlaying && a.clip.name == kySoundList.BGM_Title.ToString());
    }

    [Fact]
    public void The_intro_ends_with_the_buttons_pressable_and_the_title_music_looping()
    {
        m_host.Start();
        Play("wait 3");
        Title title = Find<Title>();
        Assert.Equal(ekyTitleFlow.Input_Wait, title.m_eFlow);
        Assert.True(title.m_SpriteControl[0].getHit() && title.m_SpriteControl[1].getHit() && title.m_SpriteControl[9].getHit());
        Assert.True(TitleMusic().loop);
        Play("wait 10");
        Assert.True(TitleMusic().isPlaying);
    }

    [Fact]
    public void Tapping_start_on_the_title_screen_loads_the_garage()
    {
        m_host.Start();
        Play("wait 3\ntap StartButton\nwait 3");
        Assert.Equal("Garage", Application.loadedLevelName);
        Assert.Contains("Scene Garage", m_log.ToString());
    }

    [Fact]
    public void The_volume_sliders_set_the_volumes_and_back_saves_them_for_the_next_start()
    {
        m_host.Start();
        Play("wait 3\ntap OptionButton\nwait 2");
        Rect knob = Ui.Targets.First(t => t.Key == "BgmSlider").Value();
        // The drag starts at the knob's centre and moves 60 units left, after which the test
        // expects a BGM volume of 0.25.
        float x = knob.x + knob.width / 2, y = knob.y + knob.height / 2;
        Play(FormattableString.Invariant($"drag {x} {y} {x - 60} {y}"));
        Assert.Equal(0.25f, Find<kySoundManager>().getVolumeBgm(), 2);
        Assert.Equal(0.25f, TitleMusic().volume, 2);
        Assert.Contains("BGM_Title loop volume 0.25", Shows("sounds"));

        Play("tap Option_Sel_Default\nwait 1");
        Assert.Equal(0.5f, Find<kySoundManager>().getVolumeBgm());
        Assert.Equal(1f, Find<kySoundManager>().getVolumeSe());

        knob = Ui.Targets.First(t => t.Key == "SeSlider").Value();
        x = knob.x + knob.width / 2;
        y = knob.y + knob.height / 2;
        Play(FormattableString.Invariant($"drag {x} {y} {x - 240} {y}\ntap Option_Sel_Back\nwait 2"));
        Assert.Equal(ekyTitleFlow.Input_Wait, Find<Title>().m_eFlow);

        // A second host starts with the same log. The volumes it reports come from saved options,
        // so Back must have stored the BGM default of 0.5 and the SE value dragged to 0.
        new Host(m_log).Start();
        Assert.Equal(0.5f, Find<kySoundManager>().getVolumeBgm());
        Assert.Equal(0f, Find<kySoundManager>().getVolumeSe());
    }

    [Fact]
    public void The_openfeint_button_opens_the_dashboard_once_its_press_has_played_and_options_hide_the_feed()
    {
        m_host.Start();
        Play("wait 3");
        Assert.Contains("OpenFeint: ShowGameFeed", m_log.ToString());
        Play("hold OpenFeint");
        Assert.DoesNotContain("OpenFeint: LaunchDashboard", m_log.ToString());
        // The dashboard launch is logged only once the hold is followed by a wait and a release.
        Play("wait 1\nrelease");
        Assert.Contains("OpenFeint: LaunchDashboard", m_log.ToString());
        Assert.DoesNotContain("OpenFeint: HideGameFeed", m_log.ToString());
        Play("wait 1\ntap OptionButton\nwait 1");
        Assert.Contains("OpenFeint: HideGameFeed", m_log.ToString());
    }

    [Fact]
    public void The_loading_screen_adds_a_dot_every_tenth_of_a_second_and_shows_a_hint()
    {
        m_host.Start();
        Play("wait 3\ntap StartButton");
        LoadGame load = Find<LoadGame>();
        while (!m_log.ToString().Contains("Loading Game...")) m_host.Frames(1);
        // Four frames after the loading message the text has one dot, and three more frames add a
        // second.
        m_host.Frames(4);
        Assert.Equal("Now Loading.", load.m_Text[0].Text);
        m_host.Frames(3);
        Assert.Equal("Now Loading..", load.m_Text[0].Text);
        // The hint must be one of the six messages starting at index 138.
        Assert.Contains(load.m_Text[2].Text, kySystemMessage.vSystemMessage.Skip(138).Take(6));
    }

    [Fact]
    public void System_texts_come_in_japanese_when_the_language_setting_says_so()
    {
        Assert.Same(kySystemMessage.vSystemMessage, kySystemMessage.getSystemMessage());
        Environment.SetEnvironmentVariable("BELVEVEX_LANGUAGE", "Japanese");
        // The finally block clears the variable so later tests get the default list.
        try { Assert.Same(kySystemMessage.vSystemMessage_JP, kySystemMessage.getSystemMessage()); }
        finally { Environment.SetEnvironmentVariable("BELVEVEX_LANGUAGE", null); }
    }
}
