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
    }

    public void Dispose()
    {
        File.Delete(m_prefsPath);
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
