using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts with an empty scene and its own PlayerPrefs file.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly string m_prefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

    protected GameTest()
    {
        foreach (GameObject go in Engine.AllObjects()) UnityEngine.Object.Destroy(go);
        Engine.FlushDestroyed();
        PlayerPrefs.Path = m_prefsPath;
        UnityEngine.Random.seed = 1;
        Garage.vUserEventFlow = -1;
        BelvevexUserOptions.SetGameInfo(new BelvevexGameInfo());
        BelvevexUserOptions.SetResult(eResult.none);
        m_host = new Host(m_log);
    }

    protected readonly StringWriter m_log = new StringWriter();
    protected readonly Host m_host;

    /// <summary>Runs host commands, one a line.</summary>
    protected void Play(string commands)
    {
        foreach (string line in commands.Split('\n')) m_host.Run(line);
    }

    /// <summary>What a host command prints.</summary>
    protected string Shows(string command)
    {
        int at = m_log.ToString().Length;
        Play(command);
        return m_log.ToString().Substring(at);
    }

    public void Dispose()
    {
        File.Delete(m_prefsPath);
    }

    /// <summary>Runs half seconds of frames until done or the seconds are up.</summary>
    protected void WaitFor(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += 0.5f) Play("wait 0.5");
    }

    /// <summary>The first live object of a script type, or null.</summary>
    protected static T Find<T>() where T : UnityEngine.Object
    {
        UnityEngine.Object[] found = UnityEngine.Object.FindObjectsOfType(typeof(T));
        return found.Length > 0 ? (T)found[0] : null;
    }

    /// <summary>Adds a script to a new object as a scene load does: fields are set before Awake.</summary>
    protected static T Load<T>(Action<T> setFields) where T : Component
    {
        Engine.BeginLoad();
        var c = (T)new GameObject(typeof(T).Name).AddComponent(typeof(T));
        setFields(c);
        Engine.EndLoad();
        return c;
    }
}
