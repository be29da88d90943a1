using UnityEngine;
using Xunit;

public class TitleTests : GameTest
{
    [Fact]
    public void Tapping_start_on_the_title_screen_loads_the_garage()
    {
        m_host.Start();
        Play("wait 3\ntap StartButton\nwait 3");
        Assert.Equal("Garage", Application.loadedLevelName);
        Assert.Contains("Scene Garage", m_log.ToString());
    }
}
